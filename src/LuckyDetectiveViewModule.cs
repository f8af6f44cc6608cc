/*
 * A random-reward view whose Open decides whether a draw is free or costs 2000 gold. A free draw
 * spends a MianFeiChouJiang charge if any are left; otherwise it needs MianFeiTanXian at or below
 * 0 and then sets it to 43200. Each draw picks a random sprite from FalseDataManager and a count
 * from 1 to 3 and passes both to H_BuyDaoJu. Without enough gold, Open routes to the shared
 * confirm dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Drawing;
using System;
using Color = UnityEngine.Color;

public class LuckyDetectiveViewModule : ViewModule
{
    private UISprite m_icon;
    private UILabel goldNumber;
    private UILabel DaoJuLabel;

    private LotteryRun m_lttr;
    private int DaoJuNember;
    public LuckyDetectiveViewModule(string path)
        : base(path)
    {
    }

    public override void OnCreate()
    {
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        dic["closeButton"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickCloseButton));
        dic["continue"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickContinueButton));
        dic["buy"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickMiracleButton));
        goldNumber = dic["goldNumber"].GetComponent<UILabel>();
        DaoJuLabel= dic["DaoJuNamber"].GetComponent<UILabel>();
        m_icon = dic["icon"].GetComponent<UISprite>();
        m_lttr = dic["Run"].GetComponent<LotteryRun>();
        m_lttr.RunKey = false;
        m_lttr.m_icon = m_icon;
        // m_lttr shares the icon, and the icon starts at zero scale with RunKey false; each draw
        // resets both.
        m_icon.transform.localScale = new Vector3(0, 0, 0);
    }
    void OnClickCloseButton()
    {
        Close();
    }
    
    public override void Open()
    {
        // The free branch runs when MianFeiTanXian is at or below 0 or when MianFeiChouJiang is
        // above 0; otherwise the draw costs gold.
        if (PlayerProperties.ppts.MianFeiTanXian <= 0||PlayerProperties.ppts.MianFeiChouJiang>0)
        {       
            base.Open();
            if(PlayerProperties.ppts.MianFeiChouJiang > 0)
            {
                // A charge is spent first: with 3 charges the label then shows 2, and at 0 it
                // shows the free text or 2000, depending on MianFeiTanXian.
                PlayerProperties.ppts.MianFeiChouJiang--;
                if (PlayerProperties.ppts.MianFeiChouJiang>0)
                {
                    goldNumber.text = "免费探索X" + PlayerProperties.ppts.MianFeiChouJiang;
                }
                else
                {
                    if(PlayerProperties.ppts.MianFeiTanXian <= 0)
                    {
                        goldNumber.text = "免费探索";
                    }
                    else
                    {
                        goldNumber.text = "2000";
                    }
                }
            }
            else
            {
                // With no charges left, this free draw sets MianFeiTanXian to 43200, so the next
                // Open takes the paid branch while it stays above 0.
                PlayerProperties.ppts.MianFeiTanXian = 43200;
                goldNumber.text = "2000";
            }
            
            
            Debug.Log("刷新！！");
            // Int Random.Range excludes its upper bound, so every index is valid.
            int SuiJi = UnityEngine.Random.Range(0, FalseDataManager.m_luckyDetectiveNames.Length);
            m_icon.spriteName = FalseDataManager.m_luckyDetectiveNames[SuiJi];
            m_icon.transform.localScale = new Vector3(0, 0, 0);
            m_lttr.RunKey = false;

            // Gives 1, 2 or 3.
            DaoJuNember = UnityEngine.Random.Range(1, 4);            
            DaoJuLabel.text = "X" + DaoJuNember;
            // The icon's sprite name doubles as the item name handed to H_BuyDaoJu.
            PlayerProperties.ppts.H_BuyDaoJu(m_icon.spriteName, DaoJuNember);

        }
        else
        {
            // Gold is checked before it is subtracted, so it never drops below 0 here; the display
            // is refreshed at once.
            if (PlayerProperties.ppts.Gold >= 2000)
            {
                PlayerProperties.ppts.Gold -= 2000;
                MenuMessage.m_menuMessage.mp.SetGoldGem();
                base.Open();       
                goldNumber.text="2000";            
                Debug.Log("刷新！！");
                int SuiJi = UnityEngine.Random.Range(0, FalseDataManager.m_luckyDetectiveNames.Length);
                m_icon.spriteName = FalseDataManager.m_luckyDetectiveNames[SuiJi];
                m_icon.transform.localScale = new Vector3(0, 0, 0);
                m_lttr.RunKey = false;

                DaoJuNember = UnityEngine.Random.Range(1, 4);
            
                DaoJuLabel.text = "X"+ DaoJuNember;

                PlayerProperties.ppts.H_BuyDaoJu(m_icon.spriteName, DaoJuNember);

            }
            else
            {
                // No draw happens; the dialog's confirm runs ppts.m_shopOpen, which must be
                // assigned after Open clears the callback.
                PlayerProperties.ppts.m_chooseTip.Open();
                PlayerProperties.ppts.m_chooseTip.SetLabelText(string.Format("当前金币不足，是否跳转到商城购买。"));
                PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                PlayerProperties.ppts.m_chooseTip.m_callBack = PlayerProperties.ppts.m_shopOpen;
            }

        }
        
    }
    public void OnClickContinueButton()
    {
        Debug.Log("继续按钮！！！");
        // Each click reruns Open, so it is a fresh draw under the same free or paid rules.
        Open();
    }
    public void OnClickMiracleButton()
    {
        Debug.Log("奇迹按钮！！！");
        PlayerProperties.ppts.m_chooseTip.Open();
        PlayerProperties.ppts.m_chooseTip.SetLabelText(string.Format("游戏名称：加油吧新郎#道具名称：购买奇迹探险#道具价格：156钻石".Replace('#', '\n')));
        PlayerProperties.ppts.m_chooseTip.SetShoufei(true);
        PlayerProperties.ppts.m_chooseTip.m_callBack = delegate
        {
           
            PlayerProperties.ppts.m_miracleDetective.Open();
        };

    }

}
