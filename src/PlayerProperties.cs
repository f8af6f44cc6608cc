/*
 * Holds the player's saved profile in memory and keeps it in step with Player.xml. Awake publishes
 * the instance through the static ppts and keeps it alive across scene loads, and Start builds the
 * UI view modules and registers the guides. Each frame, Update regenerates Prop_Item_Tili, runs
 * the free-exploration and reward countdowns, fills the loading bar, and performs the one-time
 * switch to MeunMain. Purchase and spend methods change fields, show a notice through m_HuoDedaoJu
 * or a prompt through m_chooseTip, and then call UpXml, which rewrites the matching elements of
 * Player.xml. Focus changes apply the offline time to the timers and handle the change of day.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

public class PlayerProperties : MonoBehaviour
{
	public bool KeyBack;
	/// <summary>
	/// Selects which character element UpdateXML edits through UpBuy; PlayerHero.None makes
	/// UpdateXML do nothing.
	/// </summary>
	public PlayerHero playerHero;

	public int Gold = 0;

	public int Gem = 0;

	public string Declaration;

	public int Rating = 0;

	public string PinJie;

	public string WeaponPinJie;

	public int Hp = 0;

	public int ATK = 0;

	public int Defense = 0;

	public int Hp2 = 0;

	public int ATK2 = 0;

	public int Defense2 = 0;

	public string WeaponID;

	public string WeaponName1;

	public string WeaponName2;

	public string WeaponRating;

	public int WeaponRatingUp = 0;

	public string WeaponDeclaration;

	public string WeaponSkillID1;

	public string WeaponSkillID1Name;

	public int WeaponSkillID1CD;

	public int WeaponSkillID1ATK = 0;

	public string WeaponSkillID2;

	public string WeaponSkillID2Name;

	public int WeaponSkillID2CD;

	public int WeaponSkillID2ATK = 0;

	public string WeaponSkillIDXia;

	public string WeaponSkillIDXiaName;

	public int WeaponSkillIDXiaCD;

	public int WeaponSkillIDXiaATK = 0;

	public int WeaponBuyCurrency = 0;

	public int WeaponBuyMoney = 0;

	public PlayerHero Power;

	public int PowerSkillID;

	public Bride BrideID;

	public int Bride10P = 0;

	public int Bride20P = 0;

	public int Bride30P = 0;

	public int Bride10Rating;

	public int Bride20Rating;

	public int Bride30Rating;

	public string BridePinJie;

	public string BrideSkillName;

	public int BrideSkillCD = 0;

	public int BrideSkillATK = 0;

	public string BrideSkillXiaName;

	public int BrideSkillXiaCD = 0;

	public int BrideSkillXiaATK = 0;

	public int BrideRating = 0;

	public int BrideRatingUp = 0;

	public string BrideName;

	public string BrideDeclaration;

	public string BridekillID;

	public Bride BridePlayID;

	public int BridePlayRating;

	public string BridePlayName;

	public string BridePlayDeclaration;

	public string BridePlaykillID;

	public int LevelNumber = 0;

	public int LevelType = 0;

	public int LevelXingXing = 0;

	public string CollectionType;

	public int CollectionNumber = 0;

	public string MonstersATKID;

	public int MonstersNumber = 0;

	/// <summary>
	/// setGuankaMessage writes into this array by index without resizing it, so it must be at least
	/// as long as the incoming GuanKaMessage.MonsterID.
	/// </summary>
	public string[] MonsterID;

	/// <summary>
	/// Filled in step with MonsterID by setGuankaMessage, so it needs the same minimum length.
	/// </summary>
	public int[] MonsterHP;

	public int YueMuNumber = 0;

	public int YueMuHP = 0;

	public int BossNumber = 0;

	public int BossHP = 0;

	/// <summary>
	/// H_BuyDaoJu and UpXml index slots 0 through 7, so this array needs at least eight entries
	/// before either one runs.
	/// </summary>
	public int[] GuidesState;

	public int BombATK = 0;

	public int BrideBuyCurrency;

	public int BrideBuyMoney;

	public bool BuyKey;

	public int BuyCurrency = 0;

	public int BuyMoney = 0;

	public int PlayerVIP = 0;

	public int LingQuVIP = 0;

	public int Props_Skill_Shield = 0;

	public int Props_Pkill_Speed = 0;

	public int Props_Skill_Doubleattack = 0;

	public int Props_Skill_Gold = 0;

	public int Props_Skill_SkillSkillSkill = 0;

	public int Props_Skill_Magnet = 0;

	public int Props_Skill_Integral = 0;

	public int Props_Article_Redstone = 0;

	public int Props_Article_Greenstone = 0;

	public int Props_Article_Yellowstone = 0;

	public int Props_Article_Purplestone = 0;

	/// <summary>
	/// Both the regeneration in Update and H_BuyDaoJu clamp this value to at most 100.
	/// </summary>
	public int Prop_Item_Tili = 0;

	public int MianFeiFuHuo = 0;

	/// <summary>
	/// While this is positive, Update pins MianFeiTanXian to 0 and shows this count in place of the
	/// countdown.
	/// </summary>
	public int MianFeiChouJiang = 0;

	/// <summary>
	/// Used as a flag. H_BuyDaoJu sets it to 1 whatever amount it is given, and BuyWuXianTiLi
	/// refuses to sell again while it is 1.
	/// </summary>
	public int WuXianTiLi = 0;

	public AboutViewModule m_about;

	public HelpViewModule m_help;

	public SkillTipViewModule m_skillTip;

	public DetectiveViewModule m_detective;

	public LuckyDetectiveViewModule m_luckyDetective;

	public MiracleDetectiveViewModule m_miracleDetective;

	public ChooseTipViewModule m_chooseTip;

	public VIPPrivilegeViewModule m_vipPrivilege;

	public ShopViewModule m_shop;

	public PushViewModule m_push;

	public ManualViewModule m_manual;

	public HuoDedaoJu m_HuoDedaoJu;

	public GuanKaUI m_GuanKaUI;

	public ReportViewModule m_report;

	public JuHuaViewModule m_juhua;

	public RewardViewModule m_reward;

	public LotteryConfirmViewModule m_lotteryConfirm;

	public string StartTime = string.Empty;

	public string GameEndTime = string.Empty;

	/// <summary>
	/// Assigned in Awake. Other classes, and this class's own methods, reach the live profile
	/// through this field.
	/// </summary>
	public static PlayerProperties ppts;

	/// <summary>
	/// Number of later daily grants still owed. buy7vip sets it to 6, and WaitShowTian7 uses up one
	/// on each new day.
	/// </summary>
	public int Tian7;

	public int WhatDay;

	/// <summary>
	/// Reset to 1 on every change of day. When WhatTime runs out, Update shows reward data 2 once
	/// this is 6 or more, and 1 otherwise.
	/// </summary>
	public int WhatCount;

	public int WhatMonth;

	public int WhatMonthDay;

	/// <summary>
	/// Makes sure that Update loads MeunMain only once, even though this object survives the scene
	/// change and keeps updating.
	/// </summary>
	public bool LoadLevelKey;

	/// <summary>
	/// Within this class it is set only by the catch in OnApplicationFocus. It gates whether a
	/// change of day starts WaitShowTian7.
	/// </summary>
	public bool Tian7Bool;

	/// <summary>
	/// Grows by Time.deltaTime up to 1 and is used as the x-scale of Loding, so the bar fills in
	/// about one second.
	/// </summary>
	public float LodingTime;

	/// <summary>
	/// Seconds until the next Prop_Item_Tili point. Update keeps it at 300 or less and tops it up
	/// in steps of 300.
	/// </summary>
	public float TiLiTime;

	/// <summary>
	/// Seconds left until the next free exploration. Update shows it as h:m:s while the detective
	/// view is open.
	/// </summary>
	public float MianFeiTanXian;

	public float WhatTime;

	public GameObject Loding;

	/// <summary>
	/// Loaded from PlayerPrefs by WaitRefreshMusic and passed to SetMusic, where 0 means paused.
	/// </summary>
	public int m_isMusic;

	private void Awake()
	{
		// Setting ppts in Awake makes it available to the Start methods of other components in the
		// same scene, because Unity runs every Awake before any Start.
		ppts = this;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		SDKListen.m_builder.PostMusicToggle();
	}

	private void Start()
	{
		// Update uses m_manual, m_detective and m_reward every frame. Unity runs Start before the
		// first Update, so these are set by then.
		m_about = new AboutViewModule("UI/About");
		m_help = new HelpViewModule("UI/Help");
		m_skillTip = new SkillTipViewModule("UI/SkillTip");
		m_detective = new DetectiveViewModule("UI/Detective");
		m_luckyDetective = new LuckyDetectiveViewModule("UI/Lottery");
		m_miracleDetective = new MiracleDetectiveViewModule("UI/MiracleLottery");
		m_chooseTip = new ChooseTipViewModule("UI/GoumaiQieren");
		m_vipPrivilege = new VIPPrivilegeViewModule("UI/VIPPrivilege");
		m_shop = new ShopViewModule("UI/ShangCheng");
		m_push = new PushViewModule("UI/Push");
		m_manual = new ManualViewModule("UI/Manual");
		m_HuoDedaoJu = new HuoDedaoJu("UI/HuoDedaoJu");
		m_GuanKaUI = new GuanKaUI("UI/GuanKaUI");
		m_report = new ReportViewModule("UI/Zhanbao");
		m_reward = new RewardViewModule("UI/Reward");
		m_lotteryConfirm = new LotteryConfirmViewModule("UI/LotteryConfirm");
		m_juhua = new JuHuaViewModule("UI/JuHua");
		// WaitShowZhanTing later looks up the LevelGuideModel registered here by GuidesName.LEVEL.
		AllGuides();
	}

	public void SetMusic(int isPlay)
	{
		// The global AudioListener.pause silences all audio when isPlay is 0; any other value
		// resumes it.
		AudioListener.pause = (isPlay == 0);
		SDKListen.m_builder.DebugLog(isPlay.ToString());
	}

	private void AllGuides()
	{
		Singleton<GuideManager>.getSingleton().registerGuide(new ClickStartGameGuideModel());
		Singleton<GuideManager>.getSingleton().registerGuide(new ClickCollectLevelGuideModel());
		Singleton<GuideManager>.getSingleton().registerGuide(new ClickChallengeModel());
		Singleton<GuideManager>.getSingleton().registerGuide(new ClickNextModel());
		Singleton<GuideManager>.getSingleton().registerGuide(new ClickBattleLevelGuideModel());
		Singleton<GuideManager>.getSingleton().registerGuide(new ClickRevivalGuideModel());
		Singleton<GuideManager>.getSingleton().registerGuide(new ClickUpgradeGuideModel());
		Singleton<GuideManager>.getSingleton().registerGuide(new ClickFreeUpgradeGuideModel());
		Singleton<GuideManager>.getSingleton().registerGuide(new ClickReturnGuideModel());
		Singleton<GuideManager>.getSingleton().registerGuide(new LevelGuideModel());
	}

	private void Update()
	{
		// The countdown runs in every scene, but points are granted only in MeunMain. Time spent
		// elsewhere therefore builds up a deficit that is paid out in one go on the menu.
		TiLiTime -= Time.deltaTime;
		// Caps the countdown at one full interval of 300 seconds.
		if (ppts.TiLiTime >= 300f)
		{
			ppts.TiLiTime = 300f;
		}
		if (TiLiTime <= 0f && Application.loadedLevelName == "MeunMain")
		{
			// Grants one point for each 300 seconds elapsed. Example: -650 grants three points
			// (-650 to -350 to -50 to 250), leaving 250 seconds until the next. The cap is applied
			// on each pass, so any intervals beyond 100 points still advance the timer but add
			// nothing.
			while (TiLiTime <= 0f)
			{
				Prop_Item_Tili++;
				TiLiTime += 300f;
				if (Prop_Item_Tili >= 100)
				{
					Prop_Item_Tili = 100;
				}
			}
			// Labels are refreshed once, after the whole deficit has been paid out.
			m_manual.ManualLabel(Prop_Item_Tili.ToString());
			MenuMessage.m_menuMessage.mp.SetGuanKaTiLi();
		}
		// Counts down in every scene; the display below changes only while the detective view is
		// open.
		MianFeiTanXian -= Time.deltaTime;
		if (m_detective.isOpen())
		{
			// Either an expired timer or a stored free draw makes the next exploration free.
			// Pinning the timer to 0 stops it from going further negative.
			if (MianFeiTanXian <= 0f || MianFeiChouJiang > 0)
			{
				MianFeiTanXian = 0f;
				m_detective.MianFeiTime.gameObject.SetActive(false);
				m_detective.MianfeiTanxianLabel("免费幸运探索");
			}
			else
			{
				m_detective.MianFeiTime.gameObject.SetActive(true);
				m_detective.MianfeiTanxianLabel("2000幸运探索");
				// Formats as hours:minutes:seconds without zero padding. For example, 3725 seconds
				// gives 3725/3600 = 1, 125/60 = 2 and 125%60 = 5, which shows as 1:2:5.
				m_detective.SetTime((int)MianFeiTanXian / 3600 + ":" + (int)MianFeiTanXian % 3600 / 60 + ":" + (int)MianFeiTanXian % 3600 % 60 + "后免费");
			}
			// This runs after the branch above, so a positive free-draw count replaces whatever
			// countdown text was just written.
			if (MianFeiChouJiang > 0)
			{
				m_detective.MianFeiTime.gameObject.SetActive(true);
				m_detective.SetTime("免费X" + MianFeiChouJiang);
			}
		}
		WhatTime -= Time.deltaTime;
		// Once WhatTime is negative, the open reward view switches to state 2 or 1 depending on
		// WhatCount. Until then it shows state 0 with the remaining time. The view is only touched
		// while it is open.
		if (WhatTime < 0f)
		{
			if (m_reward.isOpen())
			{
				m_reward.SetTimeActive(false);
				if (WhatCount >= 6)
				{
					m_reward.SetRewardData(2);
				}
				else
				{
					m_reward.SetRewardData(1);
				}
			}
		}
		else if (m_reward.isOpen())
		{
			m_reward.SetTimeActive(true);
			m_reward.SetRewardData(0);
			m_reward.SetTime(WhatTime);
		}
		// A Unity object reference tests false when it is unassigned or destroyed, which skips the
		// bar update.
		if (Loding)
		{
			LodingTime += Time.deltaTime;
			if (LodingTime >= 1f)
			{
				LodingTime = 1f;
			}
			Loding.transform.localScale = new Vector3(LodingTime, 1f, 1f);
		}
		// Switches to MeunMain only after LoadPlayerXML reports the player data as loaded and the
		// bar is full.
		if (LoadPlayerXML.GetPlayerMessage && !LoadLevelKey && LodingTime >= 1f)
		{
			LoadLevelKey = true;
			Application.LoadLevel("MeunMain");
		}

		#region Android返回按键处理
		// Escape, which is the Android back key, or Home asks SDKListen to show its exit window.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
		{
			SDKListen.m_builder.PostExitWindow();
		}
		#endregion
	}

	private void OnApplicationFocus(bool hasFocus)
	{
		if (hasFocus)
		{
            try
            {
                // StartTime is cleared before the profile is read back through
                // LoadPlayerXML.getMyGold, on every regain of focus.
                ppts.StartTime = string.Empty;
                LoadPlayerXML.getMyGold(ppts);
                // The span from GameEndTime to now is subtracted from both countdowns, so they
                // move on by the time spent away. Update then pays out any TiLiTime deficit once
                // MeunMain is active.
                TimeSpan timeSpan = DateTimeTool.InitDateTimeTool().TimeSpanForDateTime(ppts.GameEndTime, DateTimeTool.InitDateTimeTool().NowTime);
                print(timeSpan.TotalSeconds);
                print(DateTime.Now);
                ppts.TiLiTime -= (float)timeSpan.TotalSeconds;
                ppts.MianFeiTanXian -= (float)timeSpan.TotalSeconds;
                // WhatMonth 0 means no reward cycle is stored yet. It starts at count 1 and day 1,
                // with WhatTime = 1 * 2 * 60 = 120 seconds.
                if (ppts.WhatMonth == 0)
                {
                    ppts.WhatCount = 1;
                    ppts.WhatDay = 1;
                    ppts.WhatTime = ppts.WhatCount * 2 * 60;
                    ppts.WhatMonth = DateTime.Now.Month;
                }
                if (ppts.WhatMonthDay == 0)
                {
                    ppts.WhatMonthDay = DateTime.Now.Day;
                }
                // Only the day of the month is compared. If today is exactly one day after the
                // stored day, WhatDay goes up; any other gap sets it back to 1. Example: stored 31
                // and today 1 gives 0, which matches no stored day, so the count resets across a
                // month boundary.
                if (DateTime.Now.Day != ppts.WhatMonthDay)
                {
                    if (DateTime.Now.Day - 1 == ppts.WhatMonthDay)
                    {
                        ppts.WhatCount = 1;
                        ppts.WhatDay++;
                    }
                    else
                    {
                        ppts.WhatCount = 1;
                        ppts.WhatDay = 1;
                    }
                    if (this.Tian7Bool)
                    {
                        // The coroutine waits 0.02 seconds, so by the time it compares,
                        // WhatMonthDay has already been set to today two lines below.
                        base.StartCoroutine(this.WaitShowTian7());
                    }
                    ppts.WhatMonth = DateTime.Now.Month;
                    ppts.WhatMonthDay = DateTime.Now.Day;
                    // Every new day sets LingQuVIP back to 1.
                    ppts.H_LingQuKaiKey();
                }
                // Saves the adjusted timers, then reapplies the stored music setting after a short
                // delay.
                ppts.UpXml();
                base.StartCoroutine(this.WaitRefreshMusic());
            }
            catch (Exception)
            {
                // Any exception in the steps above is swallowed. The remaining steps for this
                // focus change, including UpXml, are skipped, and Tian7Bool turns on the daily
                // grant for later changes of day.
                this.Tian7Bool = true;
            }
		}
		else
		{
			if (Application.loadedLevelName == "GamePlay"){
                Debug.Log("asdasssssssssss----------------------------------------");
				// WaitForSeconds runs on scaled time and would never finish at timeScale 0. Time
				// is therefore restored to 1 so that WaitShowZhanTing can resume and pause the
				// game itself.
				Time.timeScale = 1f;
				StartCoroutine(WaitShowZhanTing());
			}
			// Saves whenever focus is lost, in any scene.
			UpXml();
		}
	}

	public IEnumerator WaitShowTian7()
	{
		yield return new WaitForSeconds(0.02f);
		// StartTime records when the grant last ran. Since WhatMonthDay is already today, the
		// grant is skipped when StartTime falls on that same day.
		if (DateTime.Parse(ppts.StartTime).Day != ppts.WhatMonthDay)
		{
			ppts.StartTime = DateTimeTool.InitDateTimeTool().DateTimeToString(DateTimeTool.InitDateTimeTool().NowTime);
			// Each grant gives 100 diamonds, 5 shields and 5 magnets, and uses up one of the Tian7
			// days owed.
			if (ppts.Tian7 > 0)
			{
				ppts.H_BuyDaoJu("Props_Money_Diamond", 100);
				ppts.BuyDaoJuXianShi("获得钻石100");
				ppts.H_BuyDaoJu("Props_Skill_Shield", 5);
				ppts.H_BuyDaoJu("Props_Skill_Magnet", 5);
				ppts.Tian7--;
				if (m_shop.IsOpen())
				{
					m_shop.SetDay();
				}
			}
			ppts.UpXml();
		}
	}

	public IEnumerator WaitShowZhanTing()
	{
		yield return new WaitForSeconds(0.02f);
		// If the report view is open or the level guide has a live object, time is simply frozen.
		// Otherwise the player's own pause is called.
		if (m_report.IsOpen() || Singleton<GuideManager>.getSingleton().getGuide<LevelGuideModel>(GuidesName.LEVEL).m_gameObject != null)
		{
			Time.timeScale = 0f;
		}
		else
		{
			Player.MyStaticPlayer.pmm.ZhanTing();
		}
	}

	public IEnumerator WaitRefreshMusic()
	{
		yield return new WaitForSeconds(0.02f);
		// PlayerPrefs.GetInt returns 0 for a missing key, so a device with no saved setting starts
		// with audio paused.
		m_isMusic = PlayerPrefs.GetInt("isMusic");
		SetMusic(m_isMusic);
	}

	public void BuyDaoJuXianShi(string name)
	{
		m_HuoDedaoJu.Open();
		m_HuoDedaoJu.AddXiaoXi(name);
	}

	public void BuyGold(int GoldNember, int MoneyNember)
	{
		m_chooseTip.Open();
		// Replacing '#' with '\n' splits the confirmation into three lines: game, item and price.
		m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：购买" + GoldNember + "金币#道具价格：" + MoneyNember + "元").Replace('#', '\n'));
		m_chooseTip.SetShoufei(true);
		// Only 10000 and 30000 assign m_callBack. Each one passes the matching grant method and a
		// PayIndex to SDKListen.PostMeunWindow.
		if (GoldNember == 10000)
		{
			m_chooseTip.m_callBack = delegate
			{
				SDKListen.m_builder.PostMeunWindow(BuyGold10000, PayIndex.G5);
			};
		}
		else if (GoldNember == 30000)
		{
			m_chooseTip.m_callBack = delegate
			{
				SDKListen.m_builder.PostMeunWindow(BuyGold30000, PayIndex.G10);
			};
		}
	}

	public void BuyDiamond(int DiamondNember, int MoneyNember)
	{
		m_chooseTip.Open();
		m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：购买" + DiamondNember + "钻石#道具价格：" + MoneyNember + "元").Replace('#', '\n'));
		m_chooseTip.SetShoufei(true);
		// Each supported amount (20, 70, 180 or 600) pairs its own grant method with its own
		// PayIndex. Any other amount assigns no callback here.
		switch (DiamondNember)
		{
		case 20:
			m_chooseTip.m_callBack = delegate
			{
				SDKListen.m_builder.PostMeunWindow(BuyDiamond20, PayIndex.D2);
			};
			break;
		case 70:
			m_chooseTip.m_callBack = delegate
			{
				SDKListen.m_builder.PostMeunWindow(BuyDiamond70, PayIndex.D6);
			};
			break;
		case 180:
			m_chooseTip.m_callBack = delegate
			{
				SDKListen.m_builder.PostMeunWindow(BuyDiamond180, PayIndex.D12);
			};
			break;
		case 600:
			m_chooseTip.m_callBack = delegate
			{
				SDKListen.m_builder.PostMeunWindow(BuyDiamond600, PayIndex.D30);
			};
			break;
		}
	}

	public void BuyVIP(int MoneyNember)
	{
		m_chooseTip.Open();
		// The item count in the label is fixed at 7; only the price comes from the argument.
		m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：购买" + 7 + "天大礼包#道具价格：" + MoneyNember + "元").Replace('#', '\n'));
		m_chooseTip.SetShoufei(true);
		m_chooseTip.m_callBack = delegate
		{
			SDKListen.m_builder.PostMeunWindow(buy7vip, PayIndex.LB);
		};
	}

	private void buy7vip()
	{
		// Tian7 is set to 6 because the first grant (100 diamonds, 5 shields, 5 magnets) is paid
		// right here. WaitShowTian7 pays up to six more, one on each later day.
		Tian7 = 6;
		ppts.H_BuyDaoJu("Props_Money_Diamond", 100);
		ppts.BuyDaoJuXianShi("获得钻石100");
		ppts.H_BuyDaoJu("Props_Skill_Shield", 5);
		ppts.H_BuyDaoJu("Props_Skill_Magnet", 5);
		m_shop.SetDay();
		BuyDaoJuXianShi("花费20元购买七天大礼包");
	}

	public void Buy10TiLi()
	{
		// When the value is already at its cap of 100, the player only gets a prompt and nothing
		// is charged.
		if (Prop_Item_Tili >= 100)
		{
			ppts.m_chooseTip.Open();
			ppts.m_chooseTip.SetLabelText("您的体力是满的请勿乱浪费金币。");
			ppts.m_chooseTip.SetShoufei(false);
		}
		else if (Gold >= 2000)
		{
			// Charges 2000 gold for 10 points, and H_BuyDaoJu clamps the result. Example: at 95
			// the player still pays 2000 and ends at 100.
			Gold -= 2000;
			H_BuyDaoJu("Prop_Item_Tili", 10);
			MenuMessage.m_menuMessage.mp.SetGuanKaTiLi();
			UpXml();
		}
		else
		{
			ppts.m_chooseTip.Open();
			ppts.m_chooseTip.SetLabelText("当前金币不足，是否跳转到商城购买。");
			ppts.m_chooseTip.SetShoufei(false);
			// The prompt's callback opens the shop with updated balances.
			ppts.m_chooseTip.m_callBack = m_shopOpen;
		}
	}

	public void BuyWuXianTiLi()
	{
		if (WuXianTiLi == 1)
		{
			ppts.m_chooseTip.Open();
			ppts.m_chooseTip.SetLabelText("您已经购买了无限体力请不要重复购买。");
			ppts.m_chooseTip.SetShoufei(false);
		}
		else if (Gem >= 70)
		{
			// Charges 70 gems. H_BuyDaoJu then sets the flag, which blocks any repeat purchase.
			Gem -= 70;
			H_BuyDaoJu("WuXianTiLi", 1);
			m_manual.Close();
			UpXml();
			MenuMessage.m_menuMessage.WuxianTili();
		}
		else
		{
			ppts.m_chooseTip.Open();
			ppts.m_chooseTip.SetLabelText("当前钻石不足，是否跳转到商城购买。");
			ppts.m_chooseTip.SetShoufei(false);
			ppts.m_chooseTip.m_callBack = m_shopOpen;
		}
	}

	public void BuyGold10000()
	{
		// The key must match H_BuyDaoJu's case label exactly. An unknown key changes nothing but
		// still triggers a save.
		H_BuyDaoJu("Props_Money_Glod", 10000);
		// The shop labels are updated with the new balances before the purchase notice is added.
		m_shop.SetJinbishuliangLabel(ppts.Gold);
		m_shop.SetZuanshishuliangLabel(ppts.Gem);
		UpXml();
		BuyDaoJuXianShi("花费5元购买10000金币");
	}

	public void BuyGold30000()
	{
		H_BuyDaoJu("Props_Money_Glod", 30000);
		m_shop.SetJinbishuliangLabel(ppts.Gold);
		m_shop.SetZuanshishuliangLabel(ppts.Gem);
		UpXml();
		BuyDaoJuXianShi("花费10元购买30000金币");
	}

	public void BuyDiamond20()
	{
		H_BuyDaoJu("Props_Money_Diamond", 20);
		m_shop.SetJinbishuliangLabel(ppts.Gold);
		m_shop.SetZuanshishuliangLabel(ppts.Gem);
		UpXml();
		BuyDaoJuXianShi("花费2元购买20钻石");
	}

	public void BuyDiamond70()
	{
		H_BuyDaoJu("Props_Money_Diamond", 70);
		m_shop.SetJinbishuliangLabel(ppts.Gold);
		m_shop.SetZuanshishuliangLabel(ppts.Gem);
		UpXml();
		BuyDaoJuXianShi("花费5元购买70钻石");
	}

	public void BuyDiamond180()
	{
		H_BuyDaoJu("Props_Money_Diamond", 180);
		m_shop.SetJinbishuliangLabel(ppts.Gold);
		m_shop.SetZuanshishuliangLabel(ppts.Gem);
		UpXml();
		BuyDaoJuXianShi("花费12元购买180钻石");
	}

	public void BuyDiamond600()
	{
		H_BuyDaoJu("Props_Money_Diamond", 600);
		m_shop.SetJinbishuliangLabel(ppts.Gold);
		m_shop.SetZuanshishuliangLabel(ppts.Gem);
		UpXml();
		BuyDaoJuXianShi("花费30元购买600钻石");
	}

	public bool HuaGold(int Index)
	{
		// Deducts and saves only when the full amount is affordable. Otherwise it opens a prompt
		// whose callback leads to the shop, and returns false, which callers must check before
		// granting anything.
		if (Gold >= Index)
		{
			Gold -= Index;
			MenuMessage.m_menuMessage.mp.SetGoldGem();
			UpXml();
			return true;
		}
		m_chooseTip.Open();
		m_chooseTip.SetLabelText("当前金币不足，是否跳转到商城购买。");
		m_chooseTip.SetShoufei(false);
		m_chooseTip.m_callBack = m_shopOpen;
		return false;
	}

	public bool HuaDiamond(int Index)
	{
		// Same contract as HuaGold, but for Gem.
		if (Gem >= Index)
		{
			Gem -= Index;
			MenuMessage.m_menuMessage.mp.SetGoldGem();
			UpXml();
			return true;
		}
		m_chooseTip.Open();
		m_chooseTip.SetLabelText("当前钻石不足，是否跳转到商城购买。");
		m_chooseTip.SetShoufei(false);
		m_chooseTip.m_callBack = m_shopOpen;
		return false;
	}

	public void m_shopOpen()
	{
		// The labels are set after opening so the shop shows the current Gold and Gem.
		m_shop.Open();
		m_shop.SetJinbishuliangLabel(ppts.Gold);
		m_shop.SetZuanshishuliangLabel(ppts.Gem);
	}

	public void OnClickTiLiButton()
	{
		m_manual.Open();
		m_manual.ManualLabel(Prop_Item_Tili.ToString());
	}

	public void OnClickVipButton()
	{
		// Maps PlayerVIP 0 to 3 onto the three view states. Any other value leaves the states from
		// the previous call before the view opens.
		if (PlayerVIP == 0)
		{
			m_vipPrivilege.m_levelState = VIPPrivilegeViewModule.VIPLevelState.YellowGold;
			m_vipPrivilege.m_buttonState = VIPPrivilegeViewModule.VIPButtonState.Buy;
			m_vipPrivilege.m_receiveState = VIPPrivilegeViewModule.VIPReceiveState.Yes;
		}
		else if (PlayerVIP == 1)
		{
			m_vipPrivilege.m_levelState = VIPPrivilegeViewModule.VIPLevelState.YellowGold;
			m_vipPrivilege.m_buttonState = VIPPrivilegeViewModule.VIPButtonState.Upgrade;
			m_vipPrivilege.m_receiveState = VIPPrivilegeViewModule.VIPReceiveState.Yes;
		}
		else if (PlayerVIP == 2)
		{
			m_vipPrivilege.m_levelState = VIPPrivilegeViewModule.VIPLevelState.WhiteGold;
			m_vipPrivilege.m_buttonState = VIPPrivilegeViewModule.VIPButtonState.Upgrade;
			m_vipPrivilege.m_receiveState = VIPPrivilegeViewModule.VIPReceiveState.Yes;
		}
		else if (PlayerVIP == 3)
		{
			m_vipPrivilege.m_levelState = VIPPrivilegeViewModule.VIPLevelState.Diamonds;
			m_vipPrivilege.m_buttonState = VIPPrivilegeViewModule.VIPButtonState.FullLevel;
			m_vipPrivilege.m_receiveState = VIPPrivilegeViewModule.VIPReceiveState.Yes;
		}
		m_vipPrivilege.Open();
	}

	public void H_WhiteGold()
	{
		// After the level is set and saved, OnClickVipButton reopens the VIP view so it shows the
		// new state.
		PlayerVIP = 3;
		LingQuVIP = 1;
		BuyDaoJuXianShi("花费12元购买VIP");
		UpXml();
		OnClickVipButton();
		MenuMessage.m_menuMessage.mp.setviptubiao();
		print("购买白金VIP成功");
	}

	public void H_YellowGold()
	{
		PlayerVIP = 2;
		LingQuVIP = 1;
		BuyDaoJuXianShi("花费12元购买VIP");
		UpXml();
		OnClickVipButton();
		MenuMessage.m_menuMessage.mp.setviptubiao();
		print("购买黄金VIP成功");
	}

	public void H_YellowGold1()
	{
		PlayerVIP = 1;
		LingQuVIP = 1;
		BuyDaoJuXianShi("花费12元购买VIP");
		UpXml();
		OnClickVipButton();
		MenuMessage.m_menuMessage.mp.setviptubiao();
		print("购买黄金VIP成功");
	}

	public void H_Diamonds()
	{
		PlayerVIP = 3;
		LingQuVIP = 1;
		BuyDaoJuXianShi("花费12元购买VIP");
		UpXml();
		OnClickVipButton();
		MenuMessage.m_menuMessage.mp.setviptubiao();
		print("购买钻石VIP成功");
	}

	public void H_LingQuKey()
	{
		// Clears LingQuVIP; H_LingQuKaiKey sets it back to 1, as OnApplicationFocus does on each
		// new day.
		LingQuVIP = 0;
	}

	public void H_LingQuKaiKey()
	{
		LingQuVIP = 1;
	}

	public void BacktimeScale()
	{
		// Only in GamePlay: restarts the pause countdown unless the restart panel or the shop is
		// showing, then refreshes the in-game item counts.
		if (Application.loadedLevelName == "GamePlay")
		{
			if (!Player.MyStaticPlayer.pmm.Restart.activeSelf && !ppts.m_shop.IsOpen())
			{
				Player.MyStaticPlayer.pmm.ZhanTingDaoJiShi();
			}
			Player.MyStaticPlayer.SetDaoJuNember();
		}
	}

	public void H_BuyProps_Skill_SkillSkillSkill()
	{
		if (Gem >= 50)
		{
			// H_BuyDaoJu saves before the 50 gems are taken off. The UpXml that follows is what
			// stores the reduced Gem.
			H_BuyDaoJu("Props_Skill_SkillSkillSkill", 5);
			Gem -= 50;
			UpXml();
			BacktimeScale();
		}
		else
		{
			// Too few gems opens a prompt that leads to the shop.
			H_ZhuanShiBuZhu();
		}
	}

	public void H_BuyProps_Skill_Doubleattack()
	{
		if (Gem >= 50)
		{
			H_BuyDaoJu("Props_Skill_Doubleattack", 5);
			Gem -= 50;
			UpXml();
			BacktimeScale();
		}
		else
		{
			H_ZhuanShiBuZhu();
		}
	}

	public void H_BuyProps_Pkill_Speed()
	{
		if (Gem >= 50)
		{
			H_BuyDaoJu("Props_Pkill_Speed", 5);
			Gem -= 50;
			UpXml();
			BacktimeScale();
		}
		else
		{
			H_ZhuanShiBuZhu();
		}
	}

	public void H_BuyProps_Skill_Magnet()
	{
		if (Gem >= 50)
		{
			H_BuyDaoJu("Props_Skill_Magnet", 5);
			Gem -= 50;
			UpXml();
			BacktimeScale();
		}
		else
		{
			H_ZhuanShiBuZhu();
		}
	}

	public void H_BuyProps_Skill_Gold()
	{
		if (Gem >= 50)
		{
			H_BuyDaoJu("Props_Skill_Gold", 5);
			Gem -= 50;
			UpXml();
			BacktimeScale();
		}
		else
		{
			H_ZhuanShiBuZhu();
		}
	}

	public void H_BuyProps_Skill_Shield()
	{
		if (Gem >= 50)
		{
			H_BuyDaoJu("Props_Skill_Shield", 5);
			Gem -= 50;
			UpXml();
			BacktimeScale();
		}
		else
		{
			H_ZhuanShiBuZhu();
		}
	}

	public void H_ZhuanShiBuZhu()
	{
		m_chooseTip.Open();
		m_chooseTip.SetLabelText("当前钻石不足，是否跳转到商城购买。");
		m_chooseTip.SetShoufei(false);
		m_chooseTip.m_callBack = m_shopOpen;
	}

	public void H_BuyDaoJu(string DaoJuName, int DaoJuNember)
	{
		Debug.Log(DaoJuName + "," + DaoJuNember + "----------------------------");
		// Routes each item key to a field and a notice. Every path, including an unknown key, ends
		// in UpXml.
		switch (DaoJuName)
		{
		// The three Bride keys only show a notice here; no field in this class changes for them.
		case "Bride10P":
			BuyDaoJuXianShi("获得郝格格碎片X" + DaoJuNember);
			break;
		case "Bride20P":
			BuyDaoJuXianShi("获得璇儿碎片X" + DaoJuNember);
			break;
		case "Bride30P":
			BuyDaoJuXianShi("获得Vicky碎片X" + DaoJuNember);
			break;
		// Currency is added without a notice; callers such as BuyGold10000 show their own message.
		case "Props_Money_Diamond":
			Gem += DaoJuNember;
			break;
		case "Props_Money_Glod":
			Gold += DaoJuNember;
			break;
		case "Props_Skill_Doubleattack":
			Props_Skill_Doubleattack += DaoJuNember;
			BuyDaoJuXianShi("获得双倍攻击X" + DaoJuNember);
			break;
		case "Props_Skill_SkillSkillSkill":
			Props_Skill_SkillSkillSkill += DaoJuNember;
			BuyDaoJuXianShi("获得一击必杀X" + DaoJuNember);
			break;
		case "Props_Skill_Magnet":
			Props_Skill_Magnet += DaoJuNember;
			BuyDaoJuXianShi("获得磁铁X" + DaoJuNember);
			break;
		case "Props_Skill_Integral":
			Props_Skill_Integral += DaoJuNember;
			BuyDaoJuXianShi("获得双倍积分X" + DaoJuNember);
			break;
		case "Props_Skill_Shield":
			Props_Skill_Shield += DaoJuNember;
			BuyDaoJuXianShi("获得护盾X" + DaoJuNember);
			break;
		case "Props_Pkill_Speed":
			Props_Pkill_Speed += DaoJuNember;
			BuyDaoJuXianShi("获得冲刺X" + DaoJuNember);
			break;
		case "Props_Skill_Gold":
			Props_Skill_Gold += DaoJuNember;
			BuyDaoJuXianShi("获得双倍金币X" + DaoJuNember);
			break;
		case "Prop_Item_Tili":
			Prop_Item_Tili += DaoJuNember;
			// Clamped at 100 here as well as in Update, so a grant of 10 at 95 stores 100.
			if (Prop_Item_Tili >= 100)
			{
				Prop_Item_Tili = 100;
			}
			m_manual.ManualLabel(Prop_Item_Tili.ToString());
			BuyDaoJuXianShi("获得体力X" + DaoJuNember);
			break;
		case "WuXianTiLi":
			WuXianTiLi = 1;
			BuyDaoJuXianShi("获得无限体力X" + DaoJuNember);
			break;
		case "MianFeiFuHuo":
			MianFeiFuHuo += DaoJuNember;
			BuyDaoJuXianShi("免费复活X" + DaoJuNember);
			break;
		case "MianFeiChouJiang":
			MianFeiChouJiang += DaoJuNember;
			BuyDaoJuXianShi("免费抽奖X" + DaoJuNember);
			break;
		// The keys GuidesState1 to GuidesState8 store the amount itself in slots 0 to 7, without a
		// notice.
		case "GuidesState1":
			GuidesState[0] = DaoJuNember;
			break;
		case "GuidesState2":
			GuidesState[1] = DaoJuNember;
			break;
		case "GuidesState3":
			GuidesState[2] = DaoJuNember;
			break;
		case "GuidesState4":
			GuidesState[3] = DaoJuNember;
			break;
		case "GuidesState5":
			GuidesState[4] = DaoJuNember;
			break;
		case "GuidesState6":
			GuidesState[5] = DaoJuNember;
			break;
		case "GuidesState7":
			GuidesState[6] = DaoJuNember;
			break;
		case "GuidesState8":
			GuidesState[7] = DaoJuNember;
			break;
		}
		UpXml();
	}

	public void setGuankaMessage(GuanKaMessage gkm)
	{
		LevelNumber = gkm.LevelNember;
		LevelType = gkm.LevelType;
		LevelXingXing = gkm.LevelXingXing;
		CollectionType = gkm.CollectionType;
		CollectionNumber = gkm.CollectionNumber;
		MonstersATKID = gkm.MonstersATKID;
		MonstersNumber = gkm.MonstersNumber;
		// The loop is driven by the incoming MonsterID length and assumes that MonsterHP and this
		// class's arrays are at least that long.
		for (int i = 0; i < gkm.MonsterID.Length; i++)
		{
			MonsterID[i] = gkm.MonsterID[i];
			MonsterHP[i] = gkm.MonsterHP[i];
		}
		YueMuNumber = gkm.YueMuNumber;
		YueMuHP = gkm.YueMuHP;
		BossNumber = gkm.BossNumber;
		BossHP = gkm.BossHP;
	}

	private void OnApplicationQuit()
	{
		// Saves the profile when the application quits.
		UpXml();
	}

	public void UpXml()
	{
		// If Player.xml is missing, nothing is written to disk and only the menu labels are
		// refreshed. The method only rewrites elements that already exist; it never adds one.
		string path = MyStaticFunc.SetXMLpath("Player.xml");
		if (File.Exists(path))
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(path);
			// Each pass scans every child of the root element for one name, and all children with
			// that name get the same value. A missing root makes SelectSingleNode return null and
			// the loop throws. A non-element child, such as a comment, fails the foreach cast to
			// XmlElement.
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "金币")
				{
					childNode.InnerText = Gold.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "宝石")
				{
					childNode.InnerText = Gem.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "VIP")
				{
					childNode.InnerText = PlayerVIP.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "领取VIP")
				{
					childNode.InnerText = LingQuVIP.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "护盾")
				{
					childNode.InnerText = Props_Skill_Shield.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "冲刺")
				{
					childNode.InnerText = Props_Pkill_Speed.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "双倍攻击")
				{
					childNode.InnerText = Props_Skill_Doubleattack.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "双倍金币")
				{
					childNode.InnerText = Props_Skill_Gold.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "一击必杀")
				{
					childNode.InnerText = Props_Skill_SkillSkillSkill.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "磁铁")
				{
					childNode.InnerText = Props_Skill_Magnet.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "双倍积分")
				{
					childNode.InnerText = Props_Skill_Integral.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "红色符石")
				{
					childNode.InnerText = Props_Article_Redstone.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "绿色符石")
				{
					childNode.InnerText = Props_Article_Greenstone.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "黄色符石")
				{
					childNode.InnerText = Props_Article_Yellowstone.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "紫色符石")
				{
					childNode.InnerText = Props_Article_Purplestone.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "体力")
				{
					childNode.InnerText = Prop_Item_Tili.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "免费复活")
				{
					childNode.InnerText = MianFeiFuHuo.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "免费抽奖")
				{
					childNode.InnerText = MianFeiChouJiang.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "游戏时间")
				{
					// Stores the current time rather than a field value, so every save also stamps
					// the time of that save.
					childNode.InnerText = DateTimeTool.InitDateTimeTool().DateTimeToString(DateTimeTool.InitDateTimeTool().NowTime);
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "体力倒计时")
				{
					// The float countdowns are written with ToString, so the saved text keeps any
					// fraction of a second.
					childNode.InnerText = TiLiTime.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "无限体力")
				{
					childNode.InnerText = WuXianTiLi.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "GuidesState1")
				{
					childNode.InnerText = GuidesState[0].ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "GuidesState2")
				{
					childNode.InnerText = GuidesState[1].ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "GuidesState3")
				{
					childNode.InnerText = GuidesState[2].ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "GuidesState4")
				{
					childNode.InnerText = GuidesState[3].ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "GuidesState5")
				{
					childNode.InnerText = GuidesState[4].ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "GuidesState6")
				{
					childNode.InnerText = GuidesState[5].ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "GuidesState7")
				{
					childNode.InnerText = GuidesState[6].ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "GuidesState8")
				{
					childNode.InnerText = GuidesState[7].ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "免费探索")
				{
					childNode.InnerText = MianFeiTanXian.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "礼包")
				{
					childNode.InnerText = Tian7.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "WhatDay")
				{
					childNode.InnerText = WhatDay.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "WhatCount")
				{
					childNode.InnerText = WhatCount.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "WhatTime")
				{
					childNode.InnerText = WhatTime.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "WhatMonth")
				{
					childNode.InnerText = WhatMonth.ToString();
				}
			}
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "WhatMonthDay")
				{
					childNode.InnerText = WhatMonthDay.ToString();
				}
			}
			xmlDocument.Save(path);
		}
		// Runs whether or not the file exists, so the menu's gold and gem display always reflects
		// the fields in memory.
		if (Application.loadedLevelName == "MeunMain")
		{
			MenuMessage.m_menuMessage.mp.SetGoldGem();
		}
	}

	public void UpdateXML(string UpProperty, string UpValue)
	{
		// Maps playerHero to the character name that UpBuy matches. None, and any unlisted value,
		// writes nothing.
		switch (playerHero)
		{
		case PlayerHero.None:
			break;
		case PlayerHero.wangdongcheng:
			UpBuy("汪东城", UpProperty, UpValue);
			break;
		case PlayerHero.heyi:
			UpBuy("贺毅", UpProperty, UpValue);
			break;
		case PlayerHero.yanyikuan:
			UpBuy("贺毅", UpProperty, UpValue);
			break;
		case PlayerHero.wangtao:
			UpBuy("王弢", UpProperty, UpValue);
			break;
		case PlayerHero.chenxiaodong:
			UpBuy("陈晓东", UpProperty, UpValue);
			break;
		case PlayerHero.tangzhenye:
			UpBuy("汤镇业", UpProperty, UpValue);
			break;
		}
	}

	public void SetGanKa(int xing)
	{
		// xing is the new star count for the level in LevelNumber.
		string path = MyStaticFunc.SetXMLpath("Player.xml");
		if (File.Exists(path))
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(path);
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "所有关卡")
				{
					// Levels are 1-based. LevelNumber 3 reads the third child of the all-levels
					// element, and that child's first child holds its stars. LevelNumber must
					// therefore be between 1 and the number of stored levels.
					XmlElement xmlElement = (XmlElement)childNode.ChildNodes[ppts.LevelNumber - 1].ChildNodes[0];
					int oldStars = int.Parse(xmlElement.InnerText);
					// Stars only ever go up. A lower or equal result leaves both the stars and the
					// gold unchanged.
					if (xing > oldStars)
					{
						// Each newly earned star i pays i*100 gold. For example, going from 1 to 3
						// stars pays 200 + 300 = 500. Each payout goes through H_BuyDaoJu, which
						// saves the profile separately. This document, loaded before the payout,
						// is saved afterwards, so UpXml then writes the new gold again.
						for (int i = oldStars + 1; i <= xing; i++)
						{
							ppts.H_BuyDaoJu("Props_Money_Glod", i * 100);
						}
						xmlElement.InnerText = xing.ToString();
					}
				}
				if (childNode.Name == "当前关卡")
				{
					// The stored current level moves forward only when the level just played is
					// that current one, and it is capped at 50. Example: current 7 and LevelNumber
					// 7 store 8, while replaying level 3 leaves 7.
					int currentLevel = int.Parse(childNode.InnerText);
					if (LevelNumber == currentLevel)
					{
						currentLevel++;
						if (currentLevel >= 50)
						{
							currentLevel = 50;
						}
						childNode.InnerText = currentLevel.ToString();
					}
				}
			}
			xmlDocument.Save(path);
			UpXml();
		}
	}

	public void UpBuy(string UpName, string UpProperty, string UpValue)
	{
		// Like UpXml, this does nothing when Player.xml is missing. It does not refresh any UI.
		string path = MyStaticFunc.SetXMLpath("Player.xml");
		if (File.Exists(path))
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(path);
			// UpName is matched in one of three ways: a character element by its name attribute, a
			// bride element by its ID attribute, or any other top-level element by its own tag. In
			// the last case UpProperty is ignored and the element's text becomes UpValue.
			foreach (XmlElement childNode in xmlDocument.SelectSingleNode("玩家属性").ChildNodes)
			{
				if (childNode.Name == "角色")
				{
					if (childNode.GetAttribute("名字") == UpName)
					{
						foreach (XmlElement property in childNode.ChildNodes)
						{
							if (property.Name == UpProperty)
							{
								property.InnerText = UpValue;
							}
						}
					}
				}
				else if (childNode.Name == "新娘")
				{
					if (childNode.GetAttribute("ID") == UpName)
					{
						foreach (XmlElement property in childNode.ChildNodes)
						{
							if (property.Name == UpProperty)
							{
								property.InnerText = UpValue;
							}
						}
					}
				}
				else if (childNode.Name == UpName)
				{
					childNode.InnerText = UpValue;
				}
			}
			// Only this file write stores the change. The fields in memory are left as they are,
			// so a later UpXml cannot undo it unless the same element is one UpXml also writes.
			xmlDocument.Save(path);
		}
	}
}
