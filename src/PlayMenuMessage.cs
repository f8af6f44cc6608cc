/*
 * Drives the in-run HUD and the end-of-run flow. Start picks the prop panel for the play mode and
 * starts a countdown, and each frame Update advances that countdown, the loading bar and the
 * level-clear check. Death opens ppts.m_report through GameOverMeun, and a win goes through
 * GuoGuanFunc; the report buttons lead to revive or to leaving. Leaving sets Key, after which
 * Update fills JinDu and loads MeunMain or GamePlay depending on ZhanTingKey and ppts.KeyBack.
 * Collected coins are written to Player.xml by UpXml and also added to ppts.Gold in memory.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;

public class PlayMenuMessage : MonoBehaviour
{
    public Player PlayerMessage;
    public SkillScripts skillScripts;
    public SceneRungame srg;

    //跑酷游戏中游戏界面的物品
    public GameObject Rungame;
    public GameObject Restart;
    public GameObject Loading;
    public GameObject PaokuDaoJu;
    public GameObject ZhanDouDaoJu;

    //关卡任务
    public GameObject RenWu;

    //标题
    public UISprite BiaoTi;
    //游戏界面显示的属性内容(0金币,1,奔跑距离，2，砍杀敌人，3)
    public UILabel[] GameUILaber;
    public UILabel[] ButtonLabel;
    public UISprite[] ZhanDouBiaoTi;
    public UISprite[] xingxing;
    public UISprite[] youcuo;
    public UILabel[] ZhanDouLaber;
    /// <summary>
    /// Shows the countdown digit while ZhantingTime is counting down.
    /// </summary>
    public UILabel DaoJiShi;
    //升级和关卡只可以更新一次
    public bool UpXmlKey = false;
    //玩家对象
    public PlayerProperties ppts;
    //战斗暂停，游戏特殊暂停
    public bool ZhanTingKey = false;
    /// <summary>
    /// Update counts this down only while it is above zero. ZhanTing sets it below zero so no
    /// countdown runs during a pause.
    /// </summary>
    public float ZhantingTime = 0;
    //死亡等返回菜单或重来的进度条
    public GameObject JinDuTiao;
    /// <summary>
    /// Fill of the loading bar, from 0 to 1. It is applied as the x scale of JinDuTiao.
    /// </summary>
    public float JinDu;
    /// <summary>
    /// Once set, Update fills the loading bar and then loads the next scene.
    /// </summary>
    public bool Key = false;
    public bool GuoGuanKey = false;
    // Use this for initialization
    void Start()
    {
        Instantiate(Resources.Load("Audio/GameIn"));
        PaokuDaoJu.SetActive(false);
        ZhanDouDaoJu.SetActive(false);
        // Looks up the shared PlayerProperties object by name. KeyBack starts true, so leaving
        // before anything clears it returns to MeunMain.
        ppts = GameObject.Find("PlayerProperties").GetComponent<PlayerProperties>();
        ppts.KeyBack = true;
        // Level type 5 has no task panel and gets the distance-based REWARD report on death.
        if (ppts.LevelType == 5)
        {
            RenWu.SetActive(false);
        }
        DaoJuQieHuan();
        // Starts the opening countdown of 3 units. When it ends, Update starts the run.
        ZhanTingDaoJiShi();
    }

    public void DaoJuQieHuan()
    {
        if (PlayerMessage.GamePlayStatus == PlayStatus.Parkour)
        {
            PaokuDaoJu.SetActive(true);
            ZhanDouDaoJu.SetActive(false);
        }
        else
        {
            ZhanDouDaoJu.SetActive(true);
            PaokuDaoJu.SetActive(false);
        }
    }

    public void HuanTianKong()
    {
        Destroy(PlayerMessage.XLTownSky);
        if (PlayerMessage.GamePlayStatus == PlayStatus.Parkour)
        {
            PlayerMessage.XLTownSky = (GameObject)Instantiate(Resources.Load("XL_Town _sky1"));
        }
        else
        {
            PlayerMessage.XLTownSky = (GameObject)Instantiate(Resources.Load("XL_Town _sky2"));
        }
    }

    void Update()
    {
        //大于图片的时候直接换界面
        if (Key)
        {
            // JinDu grows by 0.03 per frame, not per second, so the bar fills in about 34 frames
            // (33 steps reach 0.99, the 34th passes 1 and is clamped).
            if (JinDu < 1f)
            {
                JinDu += 0.03f;
                Time.timeScale = 1f;
                if (JinDu >= 1f)
                {
                    JinDu = 1f;
                    Time.timeScale = 1f;
                    // A pause (ZhanTingKey) or KeyBack sends the player to MeunMain. Otherwise
                    // GamePlay is reloaded, as backMenu and an alive RestartMessage arrange by
                    // clearing KeyBack.
                    if (ZhanTingKey || ppts.KeyBack)
                    {
                        Application.LoadLevel("MeunMain");
                    }
                    else
                    {
                        Application.LoadLevel("GamePlay");
                    }
                    Time.timeScale = 1f;
                }
                JinDuTiao.transform.localScale = new Vector3(JinDu, 1f, 1f);
            }
        }
        //过关判定代码
        if (!UpXmlKey && PlayerMessage.GuoGuanMonsters >= PlayerMessage.GuoGuanTiaoJian)
        {
            // Set first so the clear sequence runs only once. fuhuoFunc clears it again, which
            // would let the sequence repeat if the condition still holds.
            UpXmlKey = true;
            //清除屏幕上的怪物，道具，障碍物，碎石
            GameObject[] monsters = GameObject.FindGameObjectsWithTag("Monsters");
            foreach (GameObject monster in monsters)
            {
                Destroy(monster);
            }
            GameObject[] DaoJus = GameObject.FindGameObjectsWithTag("DaoJu");
            foreach (GameObject daoJu in DaoJus)
            {
                Destroy(daoJu);
            }
            GameObject[] Zhangaizus = GameObject.FindGameObjectsWithTag("zhangaizu");
            foreach (GameObject zhangaizu in Zhangaizus)
            {
                Destroy(zhangaizu);
            }
            GameObject[] Zhadans = GameObject.FindGameObjectsWithTag("zhadan");
            foreach (GameObject zhadan in Zhadans)
            {
                Destroy(zhadan);
            }
            //在在的是左，回归道路正中
            if (PlayerMessage.PlayerRunTrack == RunTrack.TrackRight)
            {
                PlayerMessage.GoLeft();
            }
            if (PlayerMessage.PlayerRunTrack == RunTrack.TrackLeft)
            {
                PlayerMessage.GoRight();
            }
            // Flags the clear on srg and restores the run speed, which may have been zeroed by a
            // fatal hit, before guoguanKuai is called.
            srg.guoguan = true;
            srg.RunSpeed = srg.RunSpeedKey;
            //使界面动画为跑路动画
            if (ppts.WeaponID == "-1")
            {
                PlayerMessage.Amt.Play("Run1");
            }
            else
            {
                PlayerMessage.Amt.Play("Run2");
            }
            srg.guoguanKuai();
        }
        //暂停时间大于0时为暂停
        if (ZhantingTime > 0f)
        {
            // The step is per frame, so it also counts down while timeScale is 0. From 3 the label
            // reads 3, then 2, then 1, because (int)2.97 + 1 = 3 and (int)0.97 + 1 = 1, over about
            // 100 frames.
            ZhantingTime -= 0.03f;
            DaoJiShi.text = ((int)ZhantingTime+1).ToString();
            // The HUD stays hidden for every frame of the countdown and is shown again only when
            // it ends.
            Rungame.SetActive(false);
            if (ZhantingTime <= 0f)
            {
                ZhanTingKey = false;
                DaoJiShi.gameObject.SetActive(false);
                // The first countdown, from Start, starts the run; level type 4 fights standing.
                if (!srg.KaiShiJiaGuai && ppts.LevelType != LevelWindowType.GIANTRUBBERDUCKLEVELSTATE) srg.RunSpeed = srg.RunSpeedKey;
                if (!srg.KaiShiJiaGuai && (ppts.LevelType == LevelWindowType.COLLECTLEVEL || ppts.LevelType == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE)) PlayerMessage.Invoke("XinShouTiShi", 0.5f);
                // After this the two conditions above are false for good, so later countdowns
                // (from zhantingjieshu) only restore the HUD and the time scale.
                srg.KaiShiJiaGuai = true;
                if (srg.KaiShiJiaGuai)
                {
                    Rungame.SetActive(true);
                }
                Time.timeScale = 1f;
            }
        }
    }

    /// <summary>
    /// 死亡界面出来
    /// </summary>
    public void GameOverMeun()
    {
        // Does nothing while the level is cleared or the player is alive.
        if (!UpXmlKey && PlayerMessage.HP <= 0)
        {
            // Level type 5 has no fail state. Its report revives through button 1, and button 2
            // saves coins and returns to MeunMain, since KeyBack is true.
            if (ppts.LevelType == 5)
            {
                ppts.m_report.m_reportState = ReportState.REWARD;
                ppts.m_report.Open();
                ppts.m_report.SetButton1Event(FuhuoMenu);
				ppts.m_report.SetButton2Event(() => {
					UpXml();
					Time.timeScale = 1f;
					Rungame.SetActive(false);
					Loading.SetActive(true);
					ppts.Gold = ppts.Gold + srg.JinbiNember;
					Key = true;
					ppts.KeyBack = true;
					Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_NEXT, ppts.LevelType));
				});
				// Stars and reward follow distance. For example, a Fraction of 8500 gives 2 and
				// one of 3999 gives 0.
				if (srg.Fraction >= 10000)
				{
					ppts.m_report.SetStarsNumber(3);
                    ppts.m_report.SetRewardNumber(3);
                }
				else if (srg.Fraction >= 7000)
				{
					ppts.m_report.SetStarsNumber(2);
                    ppts.m_report.SetRewardNumber(2);
                }
				else if (srg.Fraction >= 4000)
				{
					ppts.m_report.SetStarsNumber(1);
                    ppts.m_report.SetRewardNumber(1);
                }
                else
                {
                    ppts.m_report.SetStarsNumber(0);
                    ppts.m_report.SetRewardNumber(0);
                }

                ppts.m_report.SetNameInfo((int)srg.Fraction + "m");
            }
            else
            {
                // Every other level type shows FAIL with no stars and no reward, and button 2 goes
                // to RestartMessage.
                ppts.m_report.m_reportState = ReportState.FAIL;
                ppts.m_report.Open();
                ppts.m_report.SetButton1Event(FuhuoMenu);
                ppts.m_report.SetButton2Event(RestartMessage);
                ppts.m_report.SetStarsNumber(0);
                // This initial text is kept only when LevelType matches none of the cases below.
                string checkpointInformation = "关卡目标: ";
                switch (ppts.LevelType)
                {
                    case LevelWindowType.COLLECTLEVEL: checkpointInformation = "收集" + ppts.CollectionNumber + "个物品"; break;
                    case LevelWindowType.BATTLELEVEL: checkpointInformation = "奔跑500米后杀死" + ppts.MonstersNumber + "只怪物"; break;
                    case LevelWindowType.MOTHERLEVELSTATE: checkpointInformation = "奔跑500米后智斗" + ppts.YueMuNumber + "岳母"; break;
                    case LevelWindowType.GIANTRUBBERDUCKLEVELSTATE: checkpointInformation = "杀死" + ppts.BossNumber + "个大黄鸭"; break;
                    case 5: checkpointInformation = "极限生存"; break;
                    
                }
                ppts.m_report.SetNameInfo(checkpointInformation);
                ppts.m_report.SetRewardNumber(0);
                Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_REVIVAL, ppts.LevelType));
            }
        }

    }



    /// <summary>
    /// 游戏胜利
    /// </summary>
    public void guoGuanBollKey()
    {
        GuoGuanKey = true;
        GuoGuanFunc();
    }
    public void GuoGuanFunc()
    {
        //过关完成的内容（战斗界面），
        if (PlayerMessage.xingxing <= 0)
        {
            PlayerMessage.xingxing = 0;
        }
        ppts.SetGanKa(PlayerMessage.xingxing);
        ppts.m_report.m_reportState = ReportState.WIN;
        ppts.m_report.Open();
        // Button 1 is FuhuoMenu even on a win. Its cleared-level branch saves coins and leaves
        // rather than reviving.
        ppts.m_report.SetButton1Event(FuhuoMenu);
        ppts.m_report.SetButton2Event(RestartMessage);
        ppts.m_report.SetStarsNumber(PlayerMessage.xingxing);

        string checkpointInformation = "关卡目标: ";
        switch (ppts.LevelType)
        {
            case LevelWindowType.COLLECTLEVEL: checkpointInformation = "收集" + ppts.CollectionNumber + "个物品"; break;
            case LevelWindowType.BATTLELEVEL: checkpointInformation = "奔跑500米后杀死" + ppts.MonstersNumber + "只怪物"; break;
            case LevelWindowType.MOTHERLEVELSTATE: checkpointInformation = "奔跑500米后智斗" + ppts.YueMuNumber + "岳母"; break;
            case LevelWindowType.GIANTRUBBERDUCKLEVELSTATE: checkpointInformation = "杀死" + ppts.BossNumber + "个大黄鸭"; break;
            case 5: checkpointInformation = "极限生存"; break;

        }
        ppts.m_report.SetNameInfo(checkpointInformation);
        ppts.m_report.SetRewardNumber(PlayerMessage.xingxing);
        //过关时星星有几个，获取几个奖励（关卡奖励）
        if (ppts.PlayerVIP > 0)
        {
            for (int i = 0; i < 3; i++)
            {
                ppts.H_BuyDaoJu("Props_Money_Glod", (int)(30 * (1 + ppts.LevelNumber * 0.1f)));
            }
        }
        Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_NEXT, ppts.LevelType));
    }

    /// <summary>
    /// 星星动画播放
    /// </summary>
    IEnumerator WaitPlayStartAnimation(int index)
    {
        // Stars appear 1, 1.5 and 2 seconds in for indexes 0, 1 and 2. WaitForSeconds uses scaled
        // time, so a timeScale of 0 holds them back.
        yield return new WaitForSeconds(index * 0.5f + 1f);
        xingxing[index].gameObject.SetActive(true);
        xingxing[index].GetComponent<UISpriteAnimation>().Play();
        youcuo[index].spriteName = "wancheng";
    }

    public void ZhanTing()
    {
        BiaoTi.spriteName = "zhanting";
        GameUILaber[1].text = "获得金币     " + srg.JinbiNember.ToString();
        GameUILaber[2].text = "奔跑距离     " + ((int)srg.Fraction).ToString();
        GameUILaber[3].text = "砍杀敌人     " + srg.ShaGuaiNember.ToString();
        // Score is twice the sum of whole metres, coins and kills. For example, 1200 m, 30 coins
        // and 10 kills give 2480.
        GameUILaber[0].text = "当前得分:" + (((int)srg.Fraction + srg.JinbiNember + srg.ShaGuaiNember) * 2);
        ButtonLabel[0].text = "继续游戏";
        ButtonLabel[1].text = "返回菜单";
        // ZhanTingKey makes any exit from the pause go to MeunMain. Zeroing timeScale freezes the
        // run, and the negative ZhantingTime cancels any countdown in progress.
        ZhanTingKey = true;
        Time.timeScale = 0f;
        ZhantingTime = -0.1f;
        DaoJiShi.gameObject.SetActive(false);
        Rungame.SetActive(false);
        Restart.SetActive(true);
    }
    /// <summary>
    /// 暂停倒计时
    /// </summary>
    public void ZhanTingDaoJiShi()
    {
        ZhantingTime = 3f;
        DaoJiShi.gameObject.SetActive(true);
    }

    /// <summary>
    /// 暂停结束
    /// </summary>
    public void zhantingjieshu()
    {
        // Resuming reuses the 3-unit countdown, and timeScale stays 0 until Update finishes it.
        // This works because the countdown advances per frame.
        ZhantingTime = 3f;
        DaoJiShi.gameObject.SetActive(true);
        Restart.SetActive(false);
    }
    /// <summary>
    /// 死亡菜单复活按钮
    /// </summary>
    public void FuhuoMenu()
    {
        // Once the clear condition holds, this button leaves instead of reviving: it saves coins,
        // adds them to Gold and returns to MeunMain.
        if (PlayerMessage.GuoGuanMonsters >= PlayerMessage.GuoGuanTiaoJian)
        {
            UpXml();
            Time.timeScale = 1f;
            Rungame.SetActive(false);
            Loading.SetActive(true);
            ppts.Gold = ppts.Gold + srg.JinbiNember;
            Key = true;
            ppts.KeyBack = true;
			Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_NEXT, ppts.LevelType));
        }
        else
        {
			// After the BattleLevel guide is passed, a revive uses a free revive first, then 20
			// gems, and otherwise offers the shop. Before that, reviving is free.
			if(Singleton<GuidesData>.getSingleton().GetGuidesScript(GuidesState.BattleLevel).m_isThrough)
			{
				if (ppts.MianFeiFuHuo > 0)
				{
					ppts.MianFeiFuHuo--;
					fuhuoFunc();
				}
				else if (ppts.Gem >= 20)
				{
					ppts.Gem -= 20;
					fuhuoFunc();
				}
                else
                {
					ppts.m_chooseTip.Open();
                    ppts.m_chooseTip.SetLabelText("当前钻石不足，是否跳转到商城购买。");
                    ppts.m_chooseTip.SetShoufei(false);
                    ppts.m_chooseTip.m_callBack = ppts.m_shopOpen;
                }
			}
			else
			{
				fuhuoFunc();
			}

        }
        // Runs on every branch, including the shop prompt, where no revive happens.
        Restart.SetActive(false);
    }

    private void fuhuoFunc()
    {
        Time.timeScale = 1f;
        PlayerMessage.FuHuo();
        Rungame.SetActive(true);
        // Clearing UpXmlKey lets GameOverMeun open the report again on the next death.
        UpXmlKey = false;
        ppts.m_report.Close();
		Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_REVIVAL, ppts.LevelType));
    }
    /// <summary>
    /// 死亡菜单重新开始按钮
    /// </summary>
    public void backMenu()
    {
        UpXml();
        // With KeyBack false, Update reloads GamePlay unless the game is paused (ZhanTingKey).
        ppts.KeyBack = false;
        Time.timeScale = 1f;
        Rungame.SetActive(false);
        Loading.SetActive(true);
        ppts.Gold = ppts.Gold + srg.JinbiNember;
        Key = true;
    }

    public void RestartMessage()
    {

        /*这里的错误最不好检查，游戏通关后屏幕会进入暂停状态，由于
		 *reStart直接是在主界面加载游戏主场景，时间条不可能是正常状态
		 * 所有会导致狂怪母不前进，出现树不消失不跑路等状态 ，因此将
		 * 此时间锁去除 */
        if (PlayerMessage.HP <= 0)
        {
            UpXml();
            Time.timeScale = 1f;
            Rungame.SetActive(false);
            Loading.SetActive(true);
            ppts.Gold = ppts.Gold + srg.JinbiNember;
            Key = true;
            ppts.KeyBack = true;
        }
        else
        {
            UpXml();
            ppts.KeyBack = false;
            Key = true;
            //闪屏动画
            Time.timeScale = 1f;
            Rungame.SetActive(false);
            Loading.SetActive(true);
            ppts.Gold = ppts.Gold + srg.JinbiNember;
        }
    }

    /// <summary>
    /// 保存经验和金币
    /// </summary>
    private void UpXml()
    {
        // Nothing is saved if the file does not exist. Otherwise the coins are added to every 金币
        // element directly under the 玩家属性 root.
        string path = MyStaticFunc.SetXMLpath("Player.xml");
        if (File.Exists(path))
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);


            XmlNodeList nodeList = doc.SelectSingleNode("玩家属性").ChildNodes;

            foreach (XmlElement xe in nodeList)
            {
                if (xe.Name == "金币")
                {
                    // int.Parse needs integer text here. Otherwise it throws, and the file is not
                    // saved.
                    xe.InnerText = (int.Parse(xe.InnerText) + srg.JinbiNember).ToString();
                }
            }
            doc.Save(path);
        }
    }
}
