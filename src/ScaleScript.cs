/*
 * Waits for the object's TweenScale to finish, holds one second, plays the tween in reverse, then
 * destroys the object two seconds later; a TweenScale on the same object is required.
 */
using UnityEngine;
using System.Collections;

public class ScaleScript : MonoBehaviour {
    private TweenScale m_scale;
	// Use this for initialization
	void Start () {
        m_scale = this.gameObject.GetComponent<TweenScale>();
        m_scale.SetOnFinished(delegate() { StartCoroutine(WaitToReverse()); });
	}

    IEnumerator WaitToReverse()
    {
        yield return new WaitForSeconds(1.0f);
        m_scale.PlayReverse();
        StartCoroutine(WaitDestroyLocal());
    }

    IEnumerator WaitDestroyLocal()
    {
        yield return new WaitForSeconds(2.0f);
        Destroy(this.gameObject);
    }
}
