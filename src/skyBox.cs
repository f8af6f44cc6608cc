using UnityEngine;

/// <summary>
/// Turns the object 1 degree per second about y, one full turn every 360 seconds.
/// </summary>
public class skyBox : MonoBehaviour {

	// Use this for initialization
	void Start () {
     
	}
	
	// Update is called once per frame
	void Update ()
	{
        this.transform.Rotate(0, 1 * Time.deltaTime, 0);
     
	}
}
