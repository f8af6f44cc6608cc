/*
 * Fills a reusable prompt window. OnCreate caches its labels, icon, optional groups and buttons by
 * scene name. It wires the close button to Close and the three other buttons to handlers that only
 * log. Callers then set text and visibility through the setters, all of which require OnCreate to
 * have run first.
 */
using System.Collections.Generic;
using UnityEngine;
public class PushViewModule : ViewModule
{
    public PushViewModule(string path) : base(path)
    {
    }
    public override void Open()
    {
        base.Open();
    }

    private UILabel m_windowName;
    private UIButton m_closeButton;
    private UILabel m_signInfo; 
    private UISprite m_icon;
    private UILabel m_introduceInfo;
    private GameObject m_diamonds;
    private UILabel m_diamondsInfo;
    private GameObject m_number;
    private UILabel m_numberInfo;
    private UIButton m_button1;
    private UILabel m_button1Label;
    private UIButton m_button2;
    private UILabel m_button2Label;
    private GameObject m_vip;
    private UILabel m_vipInfo;
    private UIButton m_button3;
    private UILabel m_button3Label;
    public override void OnCreate()
    {
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        m_windowName = dic["windowName"].GetComponent<UILabel>();
        // The key is spelled ColosButton and must match the scene object name exactly.
        m_closeButton = dic["ColosButton"].GetComponent<UIButton>();
        m_signInfo = dic["signInfo"].GetComponent<UILabel>();
        m_icon = dic["iconInfo"].GetComponent<UISprite>();
        m_introduceInfo = dic["introduceInfo"].GetComponent<UILabel>();
        m_diamonds = dic["Diamonds"];
        m_diamondsInfo = dic["DiamondsInfo"].GetComponent<UILabel>();
        m_number = dic["Number"];
        m_numberInfo = dic["NumberInfo"].GetComponent<UILabel>();
        m_button1 = dic["button1"].GetComponent<UIButton>();
        m_button1Label = dic["button1Info"].GetComponent<UILabel>();
        m_button2 = dic["button2"].GetComponent<UIButton>();
        m_button2Label = dic["button2Info"].GetComponent<UILabel>();
        m_vip = dic["VIP"];
        m_vipInfo = dic["VipInfo"].GetComponent<UILabel>();
        m_button3 = dic["button3"].GetComponent<UIButton>();
        m_button3Label = dic["button3Info"].GetComponent<UILabel>();

        m_closeButton.onClick.Add(new EventDelegate(OnClickCloseButton));
        m_button1.onClick.Add(new EventDelegate(OnClickButton1));
        m_button2.onClick.Add(new EventDelegate(OnClickButton2));
        m_button3.onClick.Add(new EventDelegate(OnClickButton3));

    }

    public void SetWindowName(string name)
    {
        m_windowName.text = name;
    }
    public void SetSignInfo(string info)
    {
        // A fixed prefix is always prepended, so callers pass only the message body.
        m_signInfo.text = "警告:" + info;
    }
    public void SetIconName(string spriteName)
    {
        m_icon.spriteName = spriteName;
    }
    public void SetIntroduceInfo(string info)
    {
        m_introduceInfo.text = info;
    }
    /// <summary>
    /// A count of 0 hides the whole Diamonds group, but the label text is still set to "0".
    /// </summary>
    public void SetDiamondsInfo(int number)
    {
        m_diamonds.SetActive(number != 0);
        m_diamondsInfo.text = number.ToString();
    }
    /// <summary>
    /// Same rule as SetDiamondsInfo: zero hides the Number group while its label is still written.
    /// </summary>
    public void SetNumberInfo(int number)
    {
        m_number.SetActive(number != 0);
        m_numberInfo.text = number.ToString();
    }

    public void SetButton1Info(string info)
    {
        m_button1Label.text = info;
    }
    public void SetButton2Info(string info)
    {
        m_button2Label.text = info;
    }

    /// <summary>
    /// Toggles the VIP group on its own; its text is set separately through SetVipInfo.
    /// </summary>
    public void SetVip(bool active)
    {
        m_vip.SetActive(active);
    }
    public void SetVipInfo(string info)
    {
        m_vipInfo.text = info;
    }


    public void OnClickCloseButton()
    {
        Debug.Log("关闭窗口！！！");
        Close();
    }

    /// <summary>
    /// Buttons 1 to 3 only write a log line when clicked; labels for 1 and 2 can be changed through
    /// the setters.
    /// </summary>
    private void OnClickButton1()
    {
        Debug.Log("点击Button1!!!");
    }
    public void OnClickButton2()
    {
        Debug.Log("点击Button2!!!");
    }
    public void OnClickButton3()
    {
        Debug.Log("点击Button3!!!");
    }
}
