/*
 * Calls m_callback once m_waitTime seconds of real time have passed since Awake, ignoring
 * Time.timeScale, then destroys its object; until then it survives scene loads.
 */
using UnityEngine;

public class CoroutinePauseScript : MonoBehaviour {

    private float m_lastTime;
    public float m_waitTime;
    public EventDelegate.Callback m_callback;

    public void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        m_lastTime = Time.realtimeSinceStartup;
    }

    private void Update()
    {
        if (m_callback == null) return;
        if (Time.realtimeSinceStartup - m_lastTime >= m_waitTime)
        {
            m_callback();
            Destroy(this.gameObject);
        }
    }
}
