/*
 * A panel tied to Prop_Item_Tili. The gold button calls ppts.Buy10TiLi directly. The diamond
 * button opens the shared confirm dialog with a 70-diamond price text and hands it
 * ppts.BuyWuXianTiLi as the confirm action. ManualLabel shows a value out of 100, or an infinity
 * sign once Prop_Item_Tili reaches 100.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Drawing;
using System;
using Color = UnityEngine.Color;

public class ManualViewModule : ViewModule
{
    private UIButton m_closeButton;
    private UIButton m_goldBuyButton;
    private UIButton m_diamondsBuyButton;
    private UILabel m_ManualLabel;
    public ManualViewModule (string path) : base(path)
	{
	
	}

    public override void OnCreate()
    {
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        m_closeButton = dic["closeButton"].GetComponent<UIButton>();
        m_goldBuyButton = dic["goldBuy"].GetComponent<UIButton>();
        m_diamondsBuyButton = dic["diamondsBuy"].GetComponent<UIButton>();
        m_ManualLabel = dic["ManualLabel"].GetComponent<UILabel>();
        m_closeButton.onClick.Add(new EventDelegate(OnClickCloseButton));
        m_goldBuyButton.onClick.Add(new EventDelegate(OnClickGoldBuyButton));
        m_diamondsBuyButton.onClick.Add(new EventDelegate(OnClickDiamondsBuyButton));
    }
    /// <summary>
    /// The text uses the tili argument while the choice reads Prop_Item_Tili; tili 40 gives 40/100.
    /// Skipped while LocalObject is null, since m_ManualLabel is only set in OnCreate.
    /// </summary>
    public void ManualLabel(string tili)
    {
        if(LocalObject != null)
        {
            if (PlayerProperties.ppts.Prop_Item_Tili >= 100)
            {
                m_ManualLabel.text = "∞";
            }
            else
            {
                m_ManualLabel.text = tili + "/100";
            }
        }
    }
    void OnClickCloseButton()
    {
        Debug.Log("关闭充值体力窗口!!!");
        Close();
    }
    void OnClickGoldBuyButton()
    {
        PlayerProperties.ppts.Buy10TiLi();
        Debug.Log("购买2000补充10点按钮");
    }
    void OnClickDiamondsBuyButton()
    {
        PlayerProperties.ppts.m_chooseTip.Open();
        PlayerProperties.ppts.m_chooseTip.SetLabelText(string.Format(("游戏名称：加油吧新郎#道具名称：无限体力#道具价格："+70+"钻石").Replace('#', '\n')));
        // false picks the dialog's second confirm wording.
        PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
        // Assigned last because Open resets m_callBack; confirm then calls BuyWuXianTiLi.
        PlayerProperties.ppts.m_chooseTip.m_callBack = PlayerProperties.ppts.BuyWuXianTiLi;
        Debug.Log("购买无限体力");

    }
    
}
