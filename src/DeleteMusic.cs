/*
 * Destroys its own GameObject as soon as its AudioSource stops playing or global audio is paused.
 */
using UnityEngine;

public class DeleteMusic : MonoBehaviour
{
    public AudioSource ads;
	private void Start()
	{
        ads = base.gameObject.GetComponent<AudioSource>();
    }
	private void Update()
	{
        if (ads.isPlaying == false || AudioListener.pause == true)
        {
            Destroy(gameObject);
        } 
	}
}
