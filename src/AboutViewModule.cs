using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// About page: shows the text the phone sends back for PostAboutWindow; its only control closes it.
/// </summary>
public class AboutViewModule : ViewModule
{
    private UILabel m_aboutLabel;

    public AboutViewModule(string path)
        : base(path)
    {
    }

    public override void OnCreate()
    {
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        m_aboutLabel = dic["AboutLabel"].GetComponent<UILabel>();
        dic["ColosButton"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickCloseButton));
        SDKListen.m_builder.PostAboutWindow(SetAboutText);
    }
    void SetAboutText(string info)
    {
        m_aboutLabel.text = info;
    }
    void OnClickCloseButton()
    {
        Close();
    }
}
