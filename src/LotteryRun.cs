using UnityEngine;

/// <summary>
/// The lucky draw's spin: while RunKey is clear the wheel turns for a second, then the won icon
/// grows from nothing to full size and RunKey is set until the next draw clears it.
/// </summary>
public class LotteryRun : MonoBehaviour
{
    public bool RunKey;
    public UISprite m_icon;
    private float m_time;

    void Update()
    {
        if (RunKey || m_icon == null)
        {
            m_time = 0;
            return;
        }
        m_time += Time.deltaTime;
        if (m_time < 1f)
        {
            transform.Rotate(0, 0, -720 * Time.deltaTime);
            return;
        }
        // The icon takes a third of a second to reach full size.
        float s = Mathf.Min(1f, (m_time - 1f) * 3f);
        m_icon.transform.localScale = new Vector3(s, s, s);
        if (s >= 1f)
        {
            RunKey = true;
            transform.localRotation = Quaternion.identity;
        }
    }
}
