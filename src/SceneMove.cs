using UnityEngine;

public class SceneMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Velocity is reset every frame, so the body always moves at -10 on z no matter what
        // forces act on it.
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -10);
	}
}
