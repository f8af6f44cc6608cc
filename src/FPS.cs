using UnityEngine;

public class FPS : MonoBehaviour {

    public UILabel FPSLabel;
    private float accum = 0; // FPS accumulated over the interval
    private float frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    private float updateInterval = 0.5f;
	// Use this for initialization
	void Start () {
        timeleft = updateInterval;
	}
	
	// Update is called once per frame
	void Update () {
        timeleft -= Time.deltaTime;
        // Averages per-frame rates rather than frames over elapsed time. For example, frames of
        // 0.01 s and 0.03 s show 66.7, not 50.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            timeleft = updateInterval;
            FPSLabel.text = (accum / frames).ToString();
            accum = 0;
            frames = 0;
        }
	}
}
