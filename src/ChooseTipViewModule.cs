/*
 * A shared confirm dialog. OnCreate finds two buttons and three labels by name and wires the
 * buttons. Callers then set the message text and the confirm wording and assign m_callBack.
 * Confirm hides the dialog and then runs the callback, while cancel only closes it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Drawing;
using Color = UnityEngine.Color;

public class ChooseTipViewModule : ViewModule
{
    private UIButton m_ok;//确定按钮
    private UIButton m_no;//取消按钮
    private UILabel m_label;
    private UILabel m_Shoufei;
    private UILabel m_GouMai;
    /// <summary>
    /// Null means the confirm button only hides the dialog.
    /// </summary>
    public EventDelegate.Callback m_callBack = null;
    public ChooseTipViewModule(string path)
        : base(path)
    {
    }
    public override void Open()
    {
        base.Open();

        // Open drops any callback left from an earlier use, so callers must assign m_callBack
        // after Open, never before.
        m_callBack = null;
    }
    public override void OnCreate()
    {
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        m_ok = dic["quedingbutton"].GetComponent<UIButton>();
        m_no = dic["quxiaobutton"].GetComponent<UIButton>();

        m_label = dic["Shuoming"].GetComponent<UILabel>();
        m_Shoufei = dic["Shoufei"].GetComponent<UILabel>();
        m_GouMai = dic["GouMai"].GetComponent<UILabel>();

        m_ok.onClick.Add(new EventDelegate(OnClickOkButton));
        m_no.onClick.Add(new EventDelegate(OnClickNoButton));
    }
    public void SetLabelText(string text)
    {
        m_label.text = text;
    }
    public void SetShoufei(bool openKey)
    {
        if (openKey)
        {
            m_GouMai.text = "购买";

        }
        else
        {
            m_GouMai.text = "确定";
        }
        // m_Shoufei is hidden in both cases; openKey only chooses the text on the confirm label.
        m_Shoufei.gameObject.SetActive(false);
    }
    private void OnClickOkButton()
    {
        // Deactivates the root directly rather than calling Close, then runs the callback, so the
        // callback runs with this view already hidden.
        LocalObject.SetActive(false);
        if(m_callBack!=null)
            m_callBack();
        Debug.Log("OnClickOkButton");
    }
    private void OnClickNoButton()
    {
        Close();
        Debug.Log("OnClickNoButton");
    }

}
