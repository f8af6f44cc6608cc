using UnityEngine;

public class ShiPei : MonoBehaviour {

    void Awake()
    {
        // Scales against a 720x1280 reference; for example on 1080x1920 both axes are 1.5.
        this.transform.localScale = new Vector3(Screen.width / 720f, Screen.height / 1280f, 1);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
