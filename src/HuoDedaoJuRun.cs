/*
 * Each frame moves the four labels upward from their start positions. Every 50 units it rotates
 * the top label to the bottom and loads it with the next queued message, or blank.
 */
using UnityEngine;
using System.Collections.Generic;

public class HuoDedaoJuRun : MonoBehaviour
{
    public UILabel[] Tishi;
    public Vector3[] TiShiPosition;
    public List<string> XiaoXi;
    public float TiShiY;
    public HuoDedaoJuRun()
    {

    }
    void Start()
    {

    }
    void Update()
    {
        if (Tishi != null)
        {
            for (int i = 0; i < 4; i++)
            {
                Tishi[i].transform.localPosition = TiShiPosition[i] + new Vector3(0, TiShiY, 0);
                // TiShiY rises once per label, so the labels sit 0 to 3 units apart and one frame
                // adds 4; the limit is passed on the 13th frame (52).
                TiShiY++;
            }
            if (TiShiY >= 50f)
            {
                UILabel first = Tishi[0];
                for (int i = 0; i < 3; i++)
                {
                    Tishi[i] = Tishi[i + 1];
                }
                Tishi[3] = first;
                if (XiaoXi.Count > 0)
                {
                    Tishi[3].text = XiaoXi[0];
                    XiaoXi.RemoveAt(0);
                }
                else
                {
                    Tishi[3].text = string.Empty;
                }

                TiShiY = 0;
            }
        }
    }
}
