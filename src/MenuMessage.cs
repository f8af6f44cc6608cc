/*
 * Runs the main menu. Button handlers switch between the logo, start, level-select, hero-upgrade,
 * weapon and bride panels, read and write the shared PlayerProperties instance ppts, and call
 * MenuPlayer mp to redraw stats and models. Purchases share one flow: a handler picks a path by
 * the stored currency code and either runs a *Func method at once or opens ppts.m_chooseTip with a
 * label and a callback. A real-money callback first opens the SDKListen payment window and passes
 * the *Func as its success callback. Each *Func spends gold or diamonds, spawns an effect, writes
 * the new value with UpdateXML or UpBuy, reloads through LoadPlayerXML and then refreshes mp.
 * Start looks up ppts before any handler can use it, and Update drives the loading bar once Key is
 * set.
 */
using UnityEngine; 
using System.Collections.Generic;
using System;

/// <summary>
/// 
/// 添加更多游戏按钮
/// </summary>
public class MenuMessage : MonoBehaviour
{
    /// <summary>
    /// Scene panels toggled by the handlers. Back checks PlayerUP, WuQi, BrideObject and
    /// GuanKaObjetc in that order to decide which one to close.
    /// </summary>
    public GameObject Logo, KaiShi, Loading, CameraObject, Money, PlayerUP, WuQi, BrideObject, GuanKaObjetc, GuamKaBeijing,GuanKaXuanZhe,Lingqu;
    public MenuPlayer mp;
    /// <summary>
    /// Amt plays the menu states "1" and "Start" on layer 0; PlayerAmt is not used in this class.
    /// </summary>
    public Animator Amt, PlayerAmt;
    public PlayerProperties ppts;
    public GuanKaRun gk;
    /// <summary>
    /// JinDuTiao is scaled on x by JinDu. TiliButton and wuxian are shown one at a time by
    /// WuxianTili.
    /// </summary>
    public GameObject JinDuTiao,TiliButton,wuxian;
    /// <summary>
    /// Loading progress from 0 to 1, raised by 0.03 per frame while Key is true. The level loads
    /// after roughly 34 frames (33 × 0.03 ≈ 0.99, and the next step passes 1).
    /// </summary>
    public float JinDu;
    /// <summary>
    /// Set by jinruGuanka and StartPlayGame to start the loading bar in Update; nothing in this
    /// class clears it.
    /// </summary>
    public bool Key;
    /// <summary>
    /// Static handle to the menu instance, assigned near the end of Start.
    /// </summary>
    public static MenuMessage m_menuMessage;
	void Start () 
    {
        Instantiate(Resources.Load("Audio/GameOut"));
        // Every later member reads ppts, so an object named "PlayerProperties" with that component
        // must exist when the menu starts.
        ppts = GameObject.Find("PlayerProperties").GetComponent<PlayerProperties>();
        SetMusic(ppts.m_isMusic);
        // KeyBack set on ppts means the player is returning to the menu. The logo and start panels
        // are skipped and level select opens directly.
        if (ppts.KeyBack)
        {
            // A normalized time of 1f jumps the "1" state to its end, so the intro animation is
            // not replayed.
            Amt.Play("1",0,1f);
            Logo.SetActive(false);
            KaiShi.SetActive(false);
            Money.SetActive(true);
            GuanKaObjetc.SetActive(true);
            GuamKaBeijing.SetActive(true);
            mp.SetGuanKaTiLi();
            mp.setviptubiao();
            // Writes the same "ppp" value that GuanKa writes when the level panel opens normally.
            PlayerPrefs.SetInt("ppp",2);
            
            //首先显示关卡界面
            PlayerProperties.ppts.m_GuanKaUI.Open();

            
            // Raises the same guide open events that GuanKa sends, so guide steps match on both
            // entry paths.
            Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_COLLECTLEVEL, null));
            Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_BATTLELEVEL, null));
            
        }
        //调用易接的接口显示「更多游戏」按钮
        SDKListen.m_builder.PostMoreGameWindowToggle("", MoreGameButtonToggle);
        // Shows either the unlimited-stamina marker or the stamina button, based on the saved
        // flag.
        WuxianTili();

        m_menuMessage = this;

        // Only the day of the month is compared. A StartTime on the 3rd with WhatMonthDay 4 grants
        // the reward, but the 4th of two different months counts as the same day. DateTime.Parse
        // throws if StartTime cannot be parsed.
        if (DateTime.Parse(ppts.StartTime).Day != ppts.WhatMonthDay)
        {
            // StartTime is moved to now before the grant, so the same day does not grant again on
            // the next menu load.
            ppts.StartTime = DateTimeTool.InitDateTimeTool().DateTimeToString(DateTimeTool.InitDateTimeTool().NowTime);
            // Tian7 counts the remaining daily grants. Each grant lowers it by one, and at 0 the
            // date is still refreshed but nothing is given.
            if (ppts.Tian7 > 0)
            {
                ppts.H_BuyDaoJu("Props_Money_Diamond", 100);
                ppts.BuyDaoJuXianShi("获得钻石100");
                ppts.H_BuyDaoJu("Props_Skill_Shield", 5);
                ppts.H_BuyDaoJu("Props_Skill_Magnet", 5);
                ppts.Tian7--;
                // Refreshes the shop's day display only if the shop is already open.
                if (ppts.m_shop.IsOpen())
                {
                    ppts.m_shop.SetDay();
                }
            }
        }
        // Set on every Start, whether or not a grant happened.
        ppts.Tian7Bool = true;
	}
    /// <summary>
    /// Grants the same items as the Start branch when the span returned for GameEndTime and now has
    /// at least one whole day. Here Tian7 is lowered first and no message is shown.
    /// </summary>
    void tian7JiangLi()
    {
        if (DateTimeTool.InitDateTimeTool().TimeSpanForDateTime(ppts.GameEndTime, DateTimeTool.InitDateTimeTool().NowTime).Days >= 1)
        {
            ppts.Tian7--;
            ppts.H_BuyDaoJu("Props_Money_Diamond", 100);
            ppts.H_BuyDaoJu("Props_Skill_Shield", 5);
            ppts.H_BuyDaoJu("Props_Skill_Magnet", 5);
        }
    }
    public void WuxianTili()
    {
        // A value of 1 means unlimited stamina. Any other value shows the normal stamina button.
        if (ppts.WuXianTiLi == 1)
        {
            wuxian.SetActive(true);
            TiliButton.SetActive(false);
        }
        else
        {
            wuxian.SetActive(false);
            TiliButton.SetActive(true);
        }
    }
    void Update()
    {
        // The reward marker is only updated while the level panel is active. It shows when
        // WhatTime has run down to 0 or less and fewer than 6 rewards have been taken.
        if (GuanKaObjetc.activeSelf)
        {
            if(ppts.WhatTime <= 0 && ppts.WhatCount < 6)
            {
                Lingqu.SetActive(true);
            }else
            {
                Lingqu.SetActive(false);
            }
        }
        if (Key)
        {
            // Once JinDu is clamped to 1 this block stops running, so LoadLevel is called once.
            if (JinDu < 1)
            {
                JinDu += 0.03f;
                 // Time.timeScale is forced back to 1 on each loading frame, so a paused scale
                 // does not carry into the loaded level.
                 Time.timeScale = 1f;
                if (JinDu >= 1)
                {
                    JinDu = 1;
                    
                    Time.timeScale = 1f;
                    // Loads the scene named "GamePlay" by name; the scene must be in the build
                    // list.
                    Application.LoadLevel("GamePlay");
                }
                // The bar's x scale follows progress, so 0.5 shows half its width.
                JinDuTiao.transform.localScale = new Vector3(JinDu, 1, 1);
                Time.timeScale = 1f;
            }
        }
    }
    /// <summary>
    /// 显示商店界面
    /// </summary>
    public void ShangDian()
    {
        // The shop is opened first, and then its gold and diamond labels are filled from ppts.Gold
        // and ppts.Gem.
        ppts.m_shop.Open();

        ppts.m_shop.SetJinbishuliangLabel(ppts.Gold);
        ppts.m_shop.SetZuanshishuliangLabel(ppts.Gem);
    }
    public void BrideZuo()
    {
        // Steps the bride id left through 1–3 with wrap-around: 3→2, 2→1, 1→0 which becomes 3.
        int p = (int)ppts.BrideID;
        p--;
        if (p <= 0)
        {
            p = 3;
        }
        ppts.BrideID =(Bride)p;
        // Reloads the selected bride's data into ppts. The old model is destroyed and BrideUpState
        // cleared before mp.setBrideUpDefense redraws the panel.
        LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
        mp.BrideUpState = false;
        Destroy(mp.BrideObject);
        mp.setBrideUpDefense();
    }
    public void BrideYou()
    {
        // Steps the bride id right through 1–3 with wrap-around: 1→2, 2→3, 3→4 which becomes 1.
        int p = (int)ppts.BrideID;
        p++;
        if (p >= 4)
        {
            p = 1;
        }
        ppts.BrideID = (Bride)p;
        LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
        mp.BrideUpState = false;
        Destroy(mp.BrideObject);
        mp.setBrideUpDefense();
    }

    /// <summary>
    /// 步入主菜单
    /// </summary>
    public void Jinru()
    {
        Amt.Play("1",0);
        Logo.SetActive(false);
        // "KaiShiSetActive" is invoked by name after 1.9 s, so renaming that method breaks this
        // call without a compile error.
        Invoke("KaiShiSetActive", 1.9f);
    }
    /// <summary>
    /// 关卡选择界面
    /// </summary>
    public void GuanKa()
    {
        // BuyKey set means the hero is not yet owned. Instead of opening level select, a confirm
        // box is shown and its callback ShengJiKey starts the unlock.
        if (ppts.BuyKey)
        {
            //框架，提示盒子
            PlayerProperties.ppts.m_chooseTip.Open();
            PlayerProperties.ppts.m_chooseTip.SetLabelText("新郎未拥有，是否解锁。");
            PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
            PlayerProperties.ppts.m_chooseTip.m_callBack = new EventDelegate.Callback(ShengJiKey);

            
        }else
        {
            KaiShi.SetActive(false);
            GuanKaObjetc.SetActive(true);
            GuamKaBeijing.SetActive(true);
            // Repeats the panel setup in Start's KeyBack branch, so both entries leave the menu in
            // the same state.
            PlayerPrefs.SetInt("ppp",2);
            //框架，关卡界面
            ppts.m_GuanKaUI.Open();
            mp.SetGuanKaTiLi();
            mp.setviptubiao();
            
            Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_STARTGAME, null));
            Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_COLLECTLEVEL, null));
            Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_BATTLELEVEL, null));
        }
        
    }
    /// <summary>
    /// 关卡设置点击关卡时，设置对应的关卡
    /// </summary>
    /// <param name="button"></param>
    public void GuanKaXuanZheMessage(GameObject button)
    {
        // The clicked button must carry a GuanKaMessage component; its LevelType goes with the
        // guide events.
        GuanKaMessage gm = button.GetComponent<GuanKaMessage>();
        //框架，LevelType
        Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_LEVEL, gm.LevelType));
        // The chosen level is stored in ppts before the challenge panel is shown and mp.setGuanKa
        // refreshes it.
        ppts.setGuankaMessage(gm);
        GuanKaXuanZhe.SetActive(true);
        mp.setGuanKa();
        //框架，LevelType
        Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_CHALLENGE, gm.LevelType));
    }
    public void GuanKaPlay()
    {
        // Play is blocked while the hero is still locked.
        if (ppts.BuyKey)
        {
            return;
        }
        
        if (ppts.WuXianTiLi == 1)
        {
            jinruGuanka();
        }else
        {
            // Entering a level costs 6 stamina unless unlimited stamina is on. With 10 stamina the
            // player enters and keeps 4; with 5 the buy-stamina flow opens instead.
            if (ppts.Prop_Item_Tili >= 6)
            {
                ppts.Prop_Item_Tili -= 6;
                jinruGuanka();
            }
            else
            {
                //框架，如果体力到达条件，购买体力界面
                ppts.OnClickTiLiButton();
            }
        }
    }
    public void jinruGuanka()
    {
        KaiShi.SetActive(false);
        Loading.SetActive(true);
        // Setting Key starts the loading bar in Update, which loads "GamePlay" when it fills.
        Key = true;
        Instantiate(Resources.Load("Audio/GateOpen"));
        Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_CHALLENGE, null));
    }
    public void GuanKaBack()
    {
        GuanKaXuanZhe.SetActive(false);
    }

    public void Back()
    {
        //当为升级界面时
        if(PlayerUP.activeSelf)
        {
            KaiShi.SetActive(true);
            PlayerUP.SetActive(false);
            // Redraws the main stats after leaving the hero-upgrade panel.
            mp.setHPATKDefense();

            
            Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_RETURN, null));
            return;
        }
        //当为武器升级界面时
        if(WuQi.activeSelf)
        {
            KaiShi.SetActive(true);
            WuQi.SetActive(false);
            mp.WeaponUp = false;
            // The weapon preview and its effect are destroyed, and WeaponUp is cleared.
            Destroy(mp.WeaponObject);
            Destroy(mp.WeaponTeXiao);
            return;
        }
        //当为伴娘界面时
        if(BrideObject.activeSelf)
        {
            KaiShi.SetActive(true);
            BrideObject.SetActive(false);
            mp.BrideUpState = false;
            //去除伴娘增加的攻击，生命值，防御力
            Destroy(mp.BrideObject);
            // The bride model is destroyed first, then mp.AddBride runs.
            mp.AddBride();
            
            return;
        }
        //当为关卡界面时
        if (GuanKaObjetc.activeSelf)
        {
            KaiShi.SetActive(true);
            GuanKaObjetc.SetActive(false);
            GuamKaBeijing.SetActive(false);

            //框架，关闭关卡ui
            ppts.m_GuanKaUI.Close();

            mp.setHPATKDefense();

            //framework
            Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_UPGRADE, null));
            return;
        }
        // With no sub-panel open, Back returns to the logo and replays the "Start" state.
        KaiShi.SetActive(false);
        Money.SetActive(false);
        Logo.SetActive(true);
        Amt.Play("Start",0);
    }
    //升级界面中点击升级英雄按钮
    public void ShengJiKey()
    {
        //当前玩家未拥有新郎
        if (ppts.BuyCurrency == -1)
        {
            // A BuyCurrency of -1 stops here and leaves all panels unchanged.
            return;
        }
        // For a locked hero (BuyKey), the currency code picks the path: 1 spends gold, 2 spends
        // diamonds and 3 is a real-money payment. Codes 2 and 3 go through a confirm box; any
        // other code runs HeroJieSuo at once. When the hero is owned, the upgrade panel opens
        // instead.
        if (ppts.BuyKey)
        {
            if (ppts.BuyCurrency == 3 || ppts.BuyCurrency == 2)
            {
                //框架，提示盒子
                ppts.m_chooseTip.Open();
                if (ppts.BuyCurrency == 3)
                {
                    // The label is built with '#' as the line separator and then turned into
                    // newlines for display.
                    ppts.m_chooseTip.SetLabelText(
                    ("游戏名称：加油吧新郎#道具名称：购买新郎#道具价格：" + ppts.BuyMoney + "元").Replace('#', '\n'));
                    ppts.m_chooseTip.SetShoufei(true);
                    ppts.m_chooseTip.m_callBack = new EventDelegate.Callback
                        (() =>
                        {
                            // Confirming opens the payment window for PayIndex.XL. HeroJieSuo is
                            // passed as the success callback, so the unlock runs only when the
                            // window calls it.
                            SDKListen.m_builder.PostMeunWindow(
                                new SDKListen.Callback(HeroJieSuo), PayIndex.XL);
                        }
                    );
                }
                else
                {
                    ppts.m_chooseTip.SetLabelText(
                    ("游戏名称：加油吧新郎#道具名称：购买新郎#道具价格：" + ppts.BuyMoney + "钻石").Replace('#', '\n'));
                    // Diamond purchases skip the payment window; the confirm callback calls
                    // HeroJieSuo, which spends the diamonds itself.
                    ppts.m_chooseTip.SetShoufei(false);
                    ppts.m_chooseTip.m_callBack =
                        new EventDelegate.Callback(HeroJieSuo);
                }
            }
            else
            {
                HeroJieSuo();
            }
        }
        else
        {
                Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_UPGRADE, null));
                KaiShi.SetActive(false);
                PlayerUP.SetActive(true);
                // Owned hero: the start panel is hidden and the upgrade panel filled with the
                // current stats.
                mp.setHeroUpHPATKDefense();
                
                Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_FREEUPGRADE, null));
        }
    }
    /// <summary>
    /// 新郎解锁
    /// </summary>
    public void HeroJieSuo()
    {
        // Gold or diamond spending that fails returns before anything is written. Code 3 only
        // shows a message, because payment was handled by the window. A code outside 1–3 matches
        // no case and goes straight to the unlock.
        switch (ppts.BuyCurrency)
        {
            case 1:
                if (ppts.HuaGold(ppts.BuyMoney))
                {
                    
                }else
                {
                    return;
                }
                break;
            case 2:
                if (ppts.HuaDiamond(ppts.BuyMoney))
                {
                    
                }
                else
                {
                    return;
                }
                break;
            case 3:
                ppts.BuyDaoJuXianShi("花费10元购买新郎");
                break;
        }
        // Writes the unlock flag "1", then reloads the hero so ppts and mp.setHPATKDefense see the
        // new state. The unlock effect spawns at the player model.
        ppts.UpdateXML("解锁", "1");
        LoadPlayerXML.getMyHero(ppts);
        mp.setHPATKDefense();
        TeXiaoJinJie(mp.PlayerObject);
    }

    /// <summary>
    /// 英雄升级
    /// </summary>
    public void ShengJi()
    {
        // Upgrades are offered only below rating 5; at 5 the click does nothing.
        if (ppts.Rating < 5)
        {
            if (ppts.BuyCurrency == 3 || ppts.BuyCurrency == 2)
            {
                ppts.m_chooseTip.Open();
                if (ppts.BuyCurrency == 3)
                {
                    // For real money, a BuyMoney of 2 sells the 4-star step under PayIndex.XLS4.
                    // Any other price sells the 5-star step under PayIndex.XLS5.
                    if (ppts.BuyMoney == 2)
                    {
                        ppts.m_chooseTip.SetLabelText(
                   ("游戏名称：加油吧新郎#道具名称：新郎升4星#道具价格：" + ppts.BuyMoney + "元").Replace('#', '\n'));
                        ppts.m_chooseTip.SetShoufei(true);
                        ppts.m_chooseTip.m_callBack = new EventDelegate.Callback
                            (() =>
                            {
                                SDKListen.m_builder.PostMeunWindow(
                                    new SDKListen.Callback(HeroShengJi), PayIndex.XLS4);
                            }
                        );
                    }else
                    {
                        ppts.m_chooseTip.SetLabelText(
                   ("游戏名称：加油吧新郎#道具名称：新郎升5星#道具价格：" + ppts.BuyMoney + "元").Replace('#', '\n'));
                        ppts.m_chooseTip.SetShoufei(true);
                        ppts.m_chooseTip.m_callBack = new EventDelegate.Callback
                            (() =>
                            {
                                SDKListen.m_builder.PostMeunWindow(
                                    new SDKListen.Callback(HeroShengJi), PayIndex.XLS5);
                            }
                        );
                    }
                }else
                {
                    ppts.m_chooseTip.SetLabelText(
                   ("游戏名称：加油吧新郎#道具名称：购买新郎升级#道具价格：" + ppts.BuyMoney + "钻石").Replace('#', '\n'));
                    ppts.m_chooseTip.SetShoufei(false);
                    ppts.m_chooseTip.m_callBack =
                        new EventDelegate.Callback(HeroShengJi);
                }
            }else
            {
                // Gold purchases skip the confirm box and call HeroShengJi directly.
                HeroShengJi();
            }
        }
    }
    /// <summary>
    /// 玩家升级函数
    /// </summary>
    public void HeroShengJi()
    {
        // The guide close event is sent before spending, so it is raised even when spending fails
        // and the method returns.
        Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_FREEUPGRADE, null));
        switch (ppts.BuyCurrency)
        {
            case 1:
                if (ppts.HuaGold(ppts.BuyMoney))
                {

                }
                else
                {
                    return;
                }
                break;
            case 2:
                if (ppts.HuaDiamond(ppts.BuyMoney))
                {

                }
                else
                {
                    return;
                }
                break;
            case 3:
                if (ppts.BuyMoney == 2)
                {
                    ppts.BuyDaoJuXianShi("花费2元新郎升级");
                }else
                {
                    ppts.BuyDaoJuXianShi("花费4元新郎升级");
                }
                break;
        }
        // The effect spawns before the save. The rating is raised by one and saved as text, so
        // rating 3 is written as "4", and the hero is reloaded.
        TeXiao(mp.PlayerObject);
        ppts.UpdateXML("等级", (ppts.Rating + 1).ToString());
        LoadPlayerXML.getMyHero(ppts);
        mp.setHeroUpHPATKDefense();
       
        Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_RETURN, null));
    }

    //英雄一键满级
    public void HeroYiJianManJi()
    {
        // Fixed price of 8 in the label; confirming opens the payment window for PayIndex.XLMJ
        // with YiJianManJiHeroFunc as the success callback.
        ppts.m_chooseTip.Open();

        ppts.m_chooseTip.SetLabelText(
      ("游戏名称：加油吧新郎#道具名称：新郎一键满级#道具价格：" + 8 + "元").Replace('#', '\n'));
        ppts.m_chooseTip.SetShoufei(true);
        ppts.m_chooseTip.m_callBack =
            new EventDelegate.Callback(
                () =>
                {
                    SDKListen.m_builder.PostMeunWindow(new SDKListen.Callback(YiJianManJiHeroFunc), PayIndex.XLMJ);
                }
            );
        
    }
    /// <summary>
    /// 英雄一键满级金钱够
    /// </summary>
    public void YiJianManJiHeroFunc()
    {
        ppts.BuyDaoJuXianShi("花费8元新郎满级");
        TeXiao(mp.PlayerObject);
        // Jumps straight to level 5 whatever the current level.
        ppts.UpdateXML("等级", "5");
        LoadPlayerXML.getMyHero(ppts);
        // Hp2, ATK2 and Defense2 are set after the reload, so the reload cannot replace them
        // before mp.setHeroUpHPATKDefense runs.
        ppts.Hp2 = 5;
        ppts.ATK2 = 5;
        ppts.Defense2 = 5;
        mp.setHeroUpHPATKDefense();
    }

    /// <summary>
    /// 武器升级
    /// </summary>
    public void WeaponUp()
    {
        KaiShi.SetActive(false);
        WuQi.SetActive(true);
        mp.setWeaponUpDefense();
    }
    /// <summary>
    /// 武器解锁
    /// </summary>
    public void Weaponjiesuo()
    {
        // Weapon "2" at rating "5" is the top of the weapon chain, so nothing more is offered.
        if (ppts.WeaponID == "2" && ppts.WeaponRating == "5")
        {
            //武器已经升级到最大
            return;
        }
        // Diamond and money codes go through the confirm box. "-1" means no weapon is owned yet,
        // and the other ids are upgrades. The label is filled only for the diamond code; in both
        // cases the callback is WeaponjiesuoFunc.
        if (ppts.WeaponBuyCurrency == 2 || ppts.WeaponBuyCurrency == 3)
        {
            if (ppts.WeaponID == "-1")
            {

                ppts.m_chooseTip.Open();
                if (ppts.WeaponBuyCurrency == 2)
                {
                    ppts.m_chooseTip.SetLabelText(
                        ("游戏名称：加油吧新郎#道具名称：购买武器#道具价格：" + ppts.WeaponBuyMoney + "钻石").Replace('#', '\n'));
                    ppts.m_chooseTip.SetShoufei(false);
                }
                ppts.m_chooseTip.m_callBack =
                    new EventDelegate.Callback(WeaponjiesuoFunc);
            }
            else
            {
                ppts.m_chooseTip.Open();
                if (ppts.WeaponBuyCurrency == 2)
                {
                    ppts.m_chooseTip.SetLabelText(
                       ("游戏名称：加油吧新郎#道具名称：武器进阶#道具价格：" + ppts.WeaponBuyMoney + "钻石").Replace('#', '\n'));
                    ppts.m_chooseTip.SetShoufei(false);
                }
                ppts.m_chooseTip.m_callBack =
                    new EventDelegate.Callback(WeaponjiesuoFunc);
            }

        }
        else
        {
            // Gold (code 1) or any other code runs the unlock or upgrade at once.
            WeaponjiesuoFunc();
        }
    }
    /// <summary>
    /// 武器解锁/升级
    /// </summary>
    public void WeaponjiesuoFunc()
    {
        // Code 3 charges nothing here. Gold or diamond spending that fails returns before the
        // weapon changes.
        switch (ppts.WeaponBuyCurrency)
        {
            case 1:
                if (ppts.HuaGold(ppts.WeaponBuyMoney))
                {

                }
                else
                {
                    return;
                }
                break;
            case 2:
                if (ppts.HuaDiamond(ppts.WeaponBuyMoney))
                {

                }
                else
                {
                    return;
                }
                break;
            case 3:
                break;
        }
        // The diamond path shows the unlock effect; the other codes show the level-up effect.
        if (ppts.WeaponBuyCurrency == 2)
        {
            TeXiaoJinJie(mp.WeaponObject);
        }
        else
        {
            TeXiao(mp.WeaponObject);
        }
        // WeaponUpFunc changes the saved weapon state before mp.setWeaponUpDefense redraws the
        // panel.
        WeaponUpFunc();
        mp.setWeaponUpDefense();
    }
    /// <summary>
    /// Called through Invoke by name from Jinru, after the intro animation has had time to play.
    /// </summary>
    void KaiShiSetActive()
    {
        KaiShi.SetActive(true);
        Money.SetActive(true);
        mp.setHPATKDefense();
        Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_STARTGAME,null));
        Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_UPGRADE, null));
    }
    public void StartPlayGame()
    {
        // Like jinruGuanka but with no stamina cost, no gate sound and no guide event. It is
        // blocked while the hero is locked.
        if (ppts.BuyKey)
        {
            return;
        }
        else
        {
            KaiShi.SetActive(false);
            Loading.SetActive(true);
            Key = true;
        }
    }
    public void WeaponUpFunc()
    {
        // "-1" unlocks weapon "0" and equips it. "0", "1" and "2" pass the next id to
        // WeaponUpUpFunc, which switches to it only from rating "5". Any other id is left
        // unchanged.
        switch (ppts.WeaponID)
        {
            case "-1":
                ppts.UpdateXML("武器", "0");
                LoadPlayerXML.getMyHero(ppts);
                // SetWeapon gets mp.WuQi by ref, so it can replace the field that mp holds.
                MyStaticFunc.SetWeapon(ppts, ref mp.WuQi, mp.PlayerAmt);
                break;
            case "0":
                WeaponUpUpFunc("1");
                break;
            case "1":
                WeaponUpUpFunc("2");
                break;
            case "2":
                WeaponUpUpFunc("3");
                break;
        }
    }

    /// <summary>
    /// 一键进化，提升一阶
    /// </summary>
    public void WeaponYiJianUpFunc()
    {
        // At the top weapon and rating nothing is sold. Otherwise the fixed price of 10 is shown
        // and confirming opens the PayIndex.WQJH payment window.
        if (ppts.WeaponID == "2" && ppts.WeaponRating == "5")
        {
            return;
        }
        ppts.m_chooseTip.Open();
        ppts.m_chooseTip.SetLabelText(
          ("游戏名称：加油吧新郎#道具名称：武器一键进化提升一阶#道具价格：" + 10 + "元").Replace('#', '\n'));
        ppts.m_chooseTip.SetShoufei(true);
        ppts.m_chooseTip.m_callBack = new EventDelegate.Callback
            (
                () =>
                {
                    SDKListen.m_builder.PostMeunWindow(new SDKListen.Callback(WeaponYiJianShengJiFunc), PayIndex.WQJH);
                }
            );
    }

    public void WeaponYiJianShengJiFunc()
    {
        ppts.BuyDaoJuXianShi("花费10元武器进化");
        // The last weapon "2" jumps to rating "5". Any other id moves to the next weapon at rating
        // 1: "0" becomes "1", and "-1" parses to -1 and becomes "0", the first weapon.
        if (ppts.WeaponID == "2")
        {
            ppts.UpdateXML("武器等级", "5");
            ppts.UpdateXML("武器升级", "0");
            LoadPlayerXML.getMyHero(ppts);
        }
        else
        {
            // int.Parse throws a FormatException if WeaponID is not a number.
            int WeaponId = int.Parse(ppts.WeaponID);
            WeaponId += 1;
            ppts.UpdateXML("武器", WeaponId.ToString());
            ppts.UpdateXML("武器升级", "0");
            ppts.UpdateXML("武器等级", "1");
            LoadPlayerXML.getMyHero(ppts);
            MyStaticFunc.SetWeapon(ppts, ref mp.WuQi, mp.PlayerAmt);
        }
        mp.setWeaponUpDefense();
        TeXiao(mp.WeaponObject);
    }

    void TeXiao(GameObject target)
    {
        // Loads the "E_heroShengji" effect from Resources and places it at the target's position.
        // The target must still exist when this is called.
        GameObject obj = (GameObject)Instantiate(Resources.Load("E_heroShengji"));
        obj.transform.position = target.transform.position;
    }
    //解锁特效
    void TeXiaoJinJie(GameObject target)
    {
        // Loads the "E_jiesuo" unlock effect from Resources the same way.
        GameObject obj = (GameObject)Instantiate(Resources.Load("E_jiesuo"));
        obj.transform.position = target.transform.position;
    }
    /// <summary>
    /// 伴娘升级
    /// </summary>
    public void BrideUp()
    {
        KaiShi.SetActive(false);
        BrideObject.SetActive(true);
        // Opens the bride panel and has mp fill it for the current bride.
        mp.setBrideUpDefense();
    }
    /// <summary>
    /// 伴娘出战
    /// </summary>
    public void BridePlay()
    {
        // Toggles whether the selected bride fights. Picking the bride already fighting clears it
        // to None and saves "0"; otherwise her id is saved as text.
        if (ppts.BrideID == ppts.BridePlayID)
        {
            ppts.UpBuy("出战新娘", "", "0");
            ppts.BridePlayID = Bride.None;
        }
        else
        {
            ppts.UpBuy("出战新娘", "", ((int)ppts.BrideID).ToString());
            ppts.BridePlayID = ppts.BrideID;
        }
        mp.setBrideUpDefense();
    }

    /// <summary>
    /// 返回新娘的英文名称
    /// </summary>
    /// <returns></returns>
    public string BrideName()
    {
        // Gives the key for the bride's saved record in UpBuy. Each name equals the enum member
        // name, and None leaves the initial value.
        string name = "";
        switch (ppts.BrideID)
        {
            case Bride.None: break;
            case Bride.Bride10:
                name = "Bride10";
                break;
            case Bride.Bride20:
                name = "Bride20";
                break;
            case Bride.Bride30:
                name = "Bride30";
                break;
            case Bride.Bride40:
                name = "Bride40";
                break;
        }
        return name;
    }
    /// <summary>
    /// 伴娘每逢5，即提示
    /// </summary>
    public void BrideShengji()
    {
        //最大新娘进阶等级，15阶
        if (ppts.BrideRating >= 15)
        {
            return;
        }
        // A rating of 0, 5 or 10 is an advance step and gets a confirm box or payment. Other
        // ratings, such as 7 (7 % 5 = 2), call BrideUpFunc at once.
        float mm = ppts.BrideRating % 5;
        if (mm == 0)
        {
            ppts.m_chooseTip.Open();
            if (ppts.BrideBuyCurrency == 3)
            {
                ppts.m_chooseTip.SetLabelText(
           ("游戏名称：加油吧新郎#道具名称：购买新娘#道具价格：" + ppts.BrideBuyMoney + "元").Replace('#', '\n'));
                ppts.m_chooseTip.SetShoufei(true);
                ppts.m_chooseTip.m_callBack = new EventDelegate.Callback
                    (() =>
                    {
                        // The real-money advance runs through the payment window for PayIndex.XN,
                        // with BrideUpFunc as the success callback.
                        SDKListen.m_builder.PostMeunWindow(
                            new SDKListen.Callback(BrideUpFunc), PayIndex.XN);
                    }
                );
            }else
            {
                ppts.m_chooseTip.SetLabelText(
             ("游戏名称：加油吧新郎#道具名称：新娘进阶#道具价格：" + ppts.BrideBuyMoney + "钻石").Replace('#', '\n'));
                ppts.m_chooseTip.SetShoufei(false);
                ppts.m_chooseTip.m_callBack =
                    new EventDelegate.Callback(BrideUpFunc);
            }
        }else
        {
            BrideUpFunc();
        }
    }
    public void BrideUpFunc()
    {
        // Gold or diamond spending that fails returns before any change. Code 3 only shows the
        // purchase message, because the window took the payment.
        switch (ppts.BrideBuyCurrency)
        {
            case 1:
                if (ppts.HuaGold(ppts.BrideBuyMoney))
                {

                }
                else
                {
                    return;
                }
                break;
            case 2:
                if (ppts.HuaDiamond(ppts.BrideBuyMoney))
                {

                }
                else
                {
                    return;
                }
                break;
            case 3:
                ppts.BuyDaoJuXianShi("花费6元购买新娘");
                break;
        }
        // Gold purchases show the level-up effect and the other codes the unlock effect. Both
        // spawn before BrideUpUpFunc can destroy the model.
        if (ppts.BrideBuyCurrency == 1)
        {
            TeXiao(mp.BrideObject);
        }
        else
        {
            TeXiaoJinJie(mp.BrideObject);
        }
        BrideUpUpFunc();
        mp.setBrideUpDefense();
    }
    /// <summary>
    /// 伴娘一键进化（提升一阶）
    /// </summary>
    public void BrideYiJianUp()
    {
        // At rating 15 no one-step advance is sold. Otherwise the fixed price of 10 is shown and
        // confirming opens the PayIndex.XNJH window.
        if (ppts.BrideRating >= 15)
        {
            return;
        }

        ppts.m_chooseTip.Open();
        ppts.m_chooseTip.SetLabelText(
           ("游戏名称：加油吧新郎#道具名称：新娘一键进化提升一阶#道具价格：" + 10 + "元").Replace('#', '\n'));
        ppts.m_chooseTip.SetShoufei(true);
        ppts.m_chooseTip.m_callBack = new EventDelegate.Callback
            (() =>
            {
                SDKListen.m_builder.PostMeunWindow(
                    new SDKListen.Callback(BrideYiJianUpFunc), PayIndex.XNJH);
            }
        );
    }
    /// <summary>
    /// 伴娘一键进化（提升一阶）
    /// </summary>
    public void BrideYiJianUpFunc()
    {
        ppts.BuyDaoJuXianShi("花费10元新娘进化");
        // The effect is spawned before Destroy, while the model still has its position. Destroy
        // takes effect at the end of the frame.
        TeXiao(mp.BrideObject);
        Destroy(mp.BrideObject);
        mp.BrideUpState = false;
        int m = ppts.BrideRating;
        // Jumps to the start of the next tier: ratings up to 5 go to 6, 6–10 to 11, and 11–14 to
        // 15. For example, rating 8 becomes 11, and the sub-step counter is reset to "0".
        if(ppts.BrideRating <= 5 )
        {
            m = 6;
        }else if(ppts.BrideRating <=10)
        {
            m = 11;
        }else if(ppts.BrideRating <15)
        {
            m = 15;
        }
        ppts.UpBuy(BrideName(), "等级", m.ToString());
        ppts.UpBuy(BrideName(), "等级Up", "0");
        LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
        mp.setBrideUpDefense();
    }
    /// <summary>
    /// 伴娘升级升星
    /// </summary>
    public void BrideUpUpFunc()
    {
        // Remainder 0 (ratings 0, 5, 10) adds one level directly. For remainders 1–4, "等级Up" must
        // first reach 2, 3, 5 or 8. Rating 7 (remainder 2) takes calls from Up 0→1→2→3, then the
        // next call sets rating 8 and Up 0. Only the remainder-0 path destroys the model and
        // clears BrideUpState.
        switch(ppts.BrideRating % 5)
        {
            case 0:
                Destroy(mp.BrideObject);
                mp.BrideUpState = false;
                int m = ppts.BrideRating;
                m++;
                ppts.UpBuy(BrideName(), "等级", m.ToString());
                LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
                break;
            case 1:
                if (ppts.BrideRatingUp < 2)
                {
                    m = ppts.BrideRatingUp;
                    m++;
                    ppts.UpBuy(BrideName(), "等级Up", m.ToString());
                    LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
                }else
                {
                    m = ppts.BrideRating;
                    m++;
                    ppts.UpBuy(BrideName(), "等级", m.ToString());
                    ppts.UpBuy(BrideName(), "等级Up", "0");
                    LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
                }
                    break;
            case 2:
                if (ppts.BrideRatingUp < 3)
                {
                    m = ppts.BrideRatingUp;
                    m++;
                    ppts.UpBuy(BrideName(), "等级Up", m.ToString());
                    LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
                }
                else
                {
                    m = ppts.BrideRating;
                    m++;
                    ppts.UpBuy(BrideName(), "等级", m.ToString());
                    ppts.UpBuy(BrideName(), "等级Up", "0");
                    LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
                }
                break;
            case 3:
                if (ppts.BrideRatingUp < 5)
                {
                    m = ppts.BrideRatingUp;
                    m++;
                    ppts.UpBuy(BrideName(), "等级Up", m.ToString());
                    LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
                }
                else
                {
                    m = ppts.BrideRating;
                    m++;
                    ppts.UpBuy(BrideName(), "等级", m.ToString());
                    ppts.UpBuy(BrideName(), "等级Up", "0");
                    LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
                }
                break;
            case 4:
                if (ppts.BrideRatingUp < 8)
                {
                    m = ppts.BrideRatingUp;
                    m++;
                    ppts.UpBuy(BrideName(), "等级Up", m.ToString());
                    LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
                }
                else
                {
                    m = ppts.BrideRating;
                    m++;
                    ppts.UpBuy(BrideName(), "等级", m.ToString());
                    ppts.UpBuy(BrideName(), "等级Up", "0");
                    LoadPlayerXML.GetBride(ppts, ppts.BrideID, false);
                }
                break;
        }
    }
    /// <summary>
    /// 武器升级提示框体
    /// </summary>
    /// <param name="UpIndex"></param>
    public void WeaponUpUpFunc(string UpIndex)
    {
        // Same stepping for weapons: ratings "1"–"4" need "武器升级" to reach 2, 3, 5 or 8 before the
        // rating rises and the counter resets. At "3" with a counter of 5 the weapon becomes
        // rating "4" with counter 0. At "5" the weapon switches to UpIndex at rating 1 and is
        // re-equipped.
        switch (ppts.WeaponRating)
        {
            case "1":
                if (ppts.WeaponRatingUp < 2)
                {
                    ppts.UpdateXML("武器升级", (ppts.WeaponRatingUp + 1).ToString());
                    LoadPlayerXML.getMyHero(ppts);
                }
                else
                {
                    ppts.UpdateXML("武器等级", "2");
                    ppts.UpdateXML("武器升级", "0");
                    LoadPlayerXML.getMyHero(ppts);
                }
                break;
            case "2":
                if (ppts.WeaponRatingUp < 3)
                {
                    ppts.UpdateXML("武器升级", (ppts.WeaponRatingUp + 1).ToString());
                    LoadPlayerXML.getMyHero(ppts);
                }
                else
                {
                    ppts.UpdateXML("武器等级", "3");
                    ppts.UpdateXML("武器升级", "0");
                    LoadPlayerXML.getMyHero(ppts);
                }
                break;
            case "3":
                if (ppts.WeaponRatingUp < 5)
                {
                    ppts.UpdateXML("武器升级", (ppts.WeaponRatingUp + 1).ToString());
                    LoadPlayerXML.getMyHero(ppts);
                }
                else
                {
                    ppts.UpdateXML("武器等级", "4");
                    ppts.UpdateXML("武器升级", "0");
                    LoadPlayerXML.getMyHero(ppts);
                }
                break;
            case "4":
                if (ppts.WeaponRatingUp < 8)
                {
                    ppts.UpdateXML("武器升级", (ppts.WeaponRatingUp + 1).ToString());
                    LoadPlayerXML.getMyHero(ppts);
                }
                else
                {
                    ppts.UpdateXML("武器等级", "5");
                    ppts.UpdateXML("武器升级", "0");
                    LoadPlayerXML.getMyHero(ppts);
                }
                break;
            case "5":
                ppts.UpdateXML("武器", UpIndex);
                ppts.UpdateXML("武器升级", "0");
                ppts.UpdateXML("武器等级", "1");
                LoadPlayerXML.getMyHero(ppts);
                MyStaticFunc.SetWeapon(ppts, ref mp.WuQi, mp.PlayerAmt);
                break;

        }
    }
    /// <summary>
    /// 排行榜
    /// </summary>
    public void OnClickPaihangButton()
    {
        // The ranking button opens the m_about panel.
        ppts.m_about.Open();
    }


    /// <summary>
    /// 帮助
    /// </summary>
    public void OnClickbangZhuButton()
    {
        //显示帮助界面
        ppts.m_help.Open();
    }
    /// <summary>
    /// 设置
    /// </summary>
    public void OnClickSheZhiButton()
    {
    }

    /// <summary>
    /// 音频控制
    /// </summary>
    public void OnClickMusicButton()
    {
        //1播放，0停止
        ppts.m_isMusic = ppts.m_isMusic == 0 ? 1 : 0;
        // Switches 0 to 1 and any other value to 0. SetMusic applies the new value and it is saved
        // under "isMusic".
        SetMusic(ppts.m_isMusic);
        //设置值
        PlayerPrefs.SetInt("isMusic", ppts.m_isMusic);
    }
    /// <summary>
    /// Searches the Logo hierarchy for an object named "Music". If none is found, the lookup throws
    /// KeyNotFoundException. Its "Sprite" child is switched between the on and off sprite names.
    /// </summary>
    public void SetMusic(int isPlay)
    {
        Debug.Log("SetMusic" + isPlay);
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(this.Logo);
        ppts.SetMusic(isPlay);
        dic["Music"].transform.FindChild("Sprite").gameObject.GetComponent<UISprite>().spriteName =
            (isPlay == 1 ? "UI_Music" : "UI_MusicX");
    }

    /// <summary>
    /// 武器技能信息框，武器技能1按钮
    /// </summary>
    public void OnClickWuqiJineg1Button()
    {
        //框架
        ppts.m_skillTip.Open();
        ppts.m_skillTip.SetBelonging(SkillBelonging.WEAPON);
        // These are separate ifs on WeaponID; an id other than "-1", "0", "1" or "2" sets no
        // buttons.
        if (ppts.WeaponID == "-1")
        {
            ppts.m_skillTip.SetIsHave(new string[]{ SkillButtonStyle.REFUSE, SkillButtonStyle.SUMMON });
        }
        if (ppts.WeaponID == "0")
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.REFUSE, SkillButtonStyle.UPGRADE });
        }
        if (ppts.WeaponID == "1")
        {
            ppts.m_skillTip.SetIsHave(new string[]{SkillButtonStyle.DETERMINE });
        }
        if (ppts.WeaponID == "2")
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.DETERMINE });
        }
        ppts.m_skillTip.SetTime(ppts.WeaponSkillID1CD);
        ppts.m_skillTip.SetAttack(ppts.WeaponSkillID1ATK);
        ppts.m_skillTip.SetWeapon(ppts.WeaponName1);
        ppts.m_skillTip.SetSkillName(ppts.WeaponSkillID1Name);
        ppts.m_skillTip.SetWeaponTable("所属武器");
        Debug.Log("OnClickWuqiJineg1Button");
    }
    /// <summary>
    /// 武器技能信息框，技能2按钮
    /// </summary>
    public void OnClickWuqiJineng2Button()
    {
        //框架
        ppts.m_skillTip.Open();
        ppts.m_skillTip.SetBelonging(SkillBelonging.WEAPON);
        if (ppts.WeaponID == "-1")
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.DETERMINE});
        }
        if (ppts.WeaponID == "0")
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.REFUSE, SkillButtonStyle.ADVANCED});
        }
        if (ppts.WeaponID == "1")
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.REFUSE, SkillButtonStyle.UPGRADE });
        }
        if (ppts.WeaponID == "2")
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.DETERMINE });
        }
        ppts.m_skillTip.SetTime(ppts.WeaponSkillID2CD);
        ppts.m_skillTip.SetAttack(ppts.WeaponSkillID2ATK);
        // Weapons "1" and "2" list skill 2 under WeaponName1; "-1" and "0" list it under
        // WeaponName2.
        if (ppts.WeaponID == "2" || ppts.WeaponID == "1")
        {
            ppts.m_skillTip.SetWeapon(ppts.WeaponName1);
        }
        else
        {
            ppts.m_skillTip.SetWeapon(ppts.WeaponName2);
        }
        ppts.m_skillTip.SetSkillName(ppts.WeaponSkillID2Name);
        ppts.m_skillTip.SetWeaponTable("所属武器");
        Debug.Log("OnClickWuqiJineng2Button");
    }
    /// <summary>
    /// 新郎技能信息框，新郎技能按钮
    /// </summary>
    public void OnClickBrideJinengButton()
    {
        //框架
        ppts.m_skillTip.Open();
        ppts.m_skillTip.SetBelonging(SkillBelonging.BRIDE);
        // Buttons follow the bride tiers. 0 offers summon; 1–4, 6–9 and 11–14 offer upgrade; 5 and
        // 10 offer advance, the same ratings where BrideShengji asks for payment; 15 only offers
        // confirm.
        if (ppts.BrideRating == 0)
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.REFUSE, SkillButtonStyle.SUMMON });
        }else if(ppts.BrideRating <= 4)
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.REFUSE, SkillButtonStyle.UPGRADE });
        }
        else if (ppts.BrideRating == 5)
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.REFUSE, SkillButtonStyle.ADVANCED });
        }
        else if (ppts.BrideRating <= 9)
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.REFUSE, SkillButtonStyle.UPGRADE });
        }
        else if (ppts.BrideRating == 10)
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.REFUSE, SkillButtonStyle.ADVANCED });
        }
        else if (ppts.BrideRating <= 14)
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.REFUSE, SkillButtonStyle.UPGRADE });
        }
        else if (ppts.BrideRating == 15)
        {
            ppts.m_skillTip.SetIsHave(new string[] { SkillButtonStyle.DETERMINE });
        }


        ppts.m_skillTip.SetTime(ppts.BrideSkillCD);
        ppts.m_skillTip.SetAttack(ppts.BrideSkillATK);
        ppts.m_skillTip.SetWeapon(ppts.BrideName);
        ppts.m_skillTip.SetSkillName(ppts.BrideSkillName);
        ppts.m_skillTip.SetWeaponTable("所属新娘");
        Debug.Log("OnClickBrideJinengButton");
    }

    /// <summary>
    /// 武器信息侦查按钮
    /// </summary>
    public void OnClickWuqiDetectiveButton()
    {
        //框架
        ppts.m_detective.Open();
        Debug.Log("OnClickWuqiDetectiveButton");
    }
    /// <summary>
    /// 新娘信息侦查按钮
    /// </summary>
    public void OnClickBrideDetectiveButton()
    {
        //框架
        ppts.m_detective.Open();
        Debug.Log("OnClickBrideDetectiveButton");
    }
    /// <summary>
    /// 购买vip按钮
    /// </summary>
    public void OnClickVipButton()
    {
        ppts.OnClickVipButton();
    }
    /// <summary>
    /// 购买体力按钮
    /// </summary>
    public void OnClickTiLiButton()
    {
        ppts.OnClickTiLiButton();
    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    public void OnClickRewardButton()
    {
        ppts.m_reward.m_whatDay = ppts.WhatDay;

        // The claim count is capped at 5 for the reward panel. General claiming is allowed at 5 or
        // more claims, or while WhatTime is above 0. With 3 claims and WhatTime 0 it is not
        // allowed.
        ppts.m_reward.m_manyTimes = ppts.WhatCount;
        if (ppts.m_reward.m_manyTimes >= 5)
        {
            ppts.m_reward.m_manyTimes = 5;
            ppts.m_reward.m_isGeneralGet = true;
        }else
        {
            ppts.m_reward.m_isGeneralGet = ppts.WhatTime <= 0 ? false : true;
        }
        ppts.m_reward.Open();
    }

    /// <summary>
    /// 更多游戏
    /// </summary>
    public void OnClickGengduoYouxiButton()
    {
        // Opens the SDKListen "more games" window.
        SDKListen.m_builder.PostMoreGameWindow();
        Debug.Log("更多游戏");
    }
    /// <summary>
    /// 退出游戏
    /// </summary>
    public void OnClickQuitGameButton()
    {
        // Exit is handled by the SDKListen exit window, not by quitting here.
        SDKListen.m_builder.PostExitWindow();
        Debug.Log("退出游戏");
    }

    /// <summary>
    /// 是否显示「更多游戏」按钮的回调
    /// </summary>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    public void MoreGameButtonToggle(bool isShow)
    {
        // Callback registered in Start; the Logo hierarchy must contain an object named
        // "Gengduoyouxi".
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(this.Logo);
        dic["Gengduoyouxi"].gameObject.SetActive(isShow);
    }
}
