using UnityEngine;

/// <summary>
/// The miracle draw's reveal: while RunDongHua is clear the eight prizes fly out from the middle of
/// the grid to their places (kept in gridPosition on the first draw) in half a second, popping in
/// with their own scale tweens; RunDongHua is then set until the next draw clears it.
/// </summary>
public class MiracleLotteryRun : MonoBehaviour
{
    public UISprite[] iconSprite;
    public Vector3[] gridPosition;
    public bool RunDongHua;
    public GameObject grid;
    private float m_time;
    private bool m_kept;

    void Update()
    {
        if (RunDongHua || grid == null)
        {
            m_time = 0;
            return;
        }
        int i = 0;
        if (!m_kept)
        {
            foreach (Transform child in grid.transform)
            {
                if (i < gridPosition.Length) gridPosition[i++] = child.localPosition;
            }
            m_kept = true;
            i = 0;
        }
        m_time = Mathf.Min(1f, m_time + Time.deltaTime * 2f);
        foreach (Transform child in grid.transform)
        {
            if (i < gridPosition.Length) child.localPosition = gridPosition[i++] * m_time;
        }
        RunDongHua = m_time >= 1f;
    }
}
