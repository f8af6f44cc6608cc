/*
 * A panel with two paths. One button refreshes the gold and gem display and opens the lucky view.
 * The other opens the shared confirm dialog with a price text, and on confirm it opens the miracle
 * view. All three views are reached through PlayerProperties.ppts. SetTime and MianfeiTanxianLabel
 * let outside code write into the two labels found in OnCreate.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Drawing;
using System;
using System.Runtime.CompilerServices;
using Color = UnityEngine.Color;

public class DetectiveViewModule : ViewModule
{
    public UILabel MianFeiTime;
    public UILabel MianFeiLabel;
    public DetectiveViewModule(string path)
        : base(path)
    {
    }
    public override void OnCreate()
    {
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        dic["ColosButton"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickCloseButton));
        dic["x_b_buy"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickLuckyButton));
        dic["q_b_buy"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickMiracleButton));
        MianFeiTime = dic["x_l_info"].GetComponent<UILabel>();
        MianFeiLabel = dic["xingyun"].GetComponent<UILabel>();
    }
    /// <summary>
    /// Reports activeSelf of the root object, and false while LocalObject is null.
    /// </summary>
    public bool isOpen()
    {
        if (LocalObject != null)
        {
            return LocalObject.activeSelf;
        }
        else
        {
            return false;
        }
    }
    public override void Open()
    {
        base.Open();
    }
    void OnClickCloseButton()
    {
        Close();
    }
    public void OnClickLuckyButton()
    {
        Debug.Log("幸运按钮！！！");
        MenuMessage.m_menuMessage.mp.SetGoldGem();
        PlayerProperties.ppts.m_luckyDetective.Open();
    }
    public void OnClickMiracleButton()
    {
        Debug.Log("奇迹按钮！！！");
        PlayerProperties.ppts.m_chooseTip.Open();
        // The '#' separators become line breaks; the text has no braces, so string.Format passes
        // it through unchanged.
        PlayerProperties.ppts.m_chooseTip.SetLabelText(string.Format("游戏名称：加油吧新郎#道具名称：购买奇迹探险#道具价格：156钻石".Replace('#', '\n')));
        PlayerProperties.ppts.m_chooseTip.SetShoufei(true);
        // Assigned after Open because Open clears m_callBack; confirm then runs
        // miracleDetectiveOpen.
        PlayerProperties.ppts.m_chooseTip.m_callBack = miracleDetectiveOpen;

    }
    private void miracleDetectiveOpen()
    {
        PlayerProperties.ppts.m_miracleDetective.Open();
    }
    public void SetTime(string DaoJiShi)
    {
        MianFeiTime.text = DaoJiShi;
    }
    public void MianfeiTanxianLabel(string text)
    {
        MianFeiLabel.text = text;
    }


}
