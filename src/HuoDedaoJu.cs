/*
 * Sets up a four-line scrolling message list and hands its parts to a HuoDedaoJuRun component.
 * OnCreate collects four labels, records each one's starting local position, clears their text,
 * and gives the runner the labels, the positions and a message queue. AddXiaoXi only enqueues
 * text; the runner's Update moves the labels and refills them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Drawing;
using Color = UnityEngine.Color;

public class HuoDedaoJu : ViewModule {

	public HuoDedaoJu(string path)
        : base(path)
    {
    }
    public override void OnCreate()
    {
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        Tishi = new UILabel[4];
        TiShiPosition = new Vector3[4];
        XiaoXi = new List<string>();
        Tishi[0] = dic["Tishi1"].GetComponent<UILabel>();
        TiShiPosition[0] = Tishi[0].transform.localPosition;
        Tishi[1] = dic["Tishi2"].GetComponent<UILabel>();
        TiShiPosition[1] = Tishi[1].transform.localPosition;
        Tishi[2] = dic["Tishi3"].GetComponent<UILabel>();
        TiShiPosition[2] = Tishi[2].transform.localPosition;
        Tishi[3] = dic["Tishi4"].GetComponent<UILabel>();
        TiShiPosition[3] = Tishi[3].transform.localPosition;

        hdjr = dic["Run"].GetComponent<HuoDedaoJuRun>();
        // These are shared references rather than copies, so the runner's reordering of Tishi and
        // its removals from XiaoXi are seen here too.
        hdjr.Tishi = Tishi;
        hdjr.XiaoXi = XiaoXi;
        hdjr.TiShiPosition = TiShiPosition;
        for (int i = 0; i < Tishi.Length; i++)
        {
            Tishi[i].text = string.Empty;
        }
    }
    public override void Open()
    {
        base.Open();
    }
    public void AddXiaoXi(string m_xiaoxi)
    {
        XiaoXi.Add(m_xiaoxi);
    }
    private UILabel[] Tishi;
    private List<string> XiaoXi;
    private HuoDedaoJuRun hdjr;
    private Vector3[] TiShiPosition;
}
