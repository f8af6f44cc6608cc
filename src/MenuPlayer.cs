/*
 * Shows the player's state on a Unity menu screen and keeps the preview models there animated.
 * Start finds the scene object named "PlayerProperties" and takes its PlayerProperties component
 * as ppts. Every other method reads ppts, so Start must run before them. Each set method copies
 * ppts values into one panel's labels, sprites and toggled objects, and may build a 3D model for
 * that panel. setBrideUpDefense and setWeaponUpDefense raise the BrideUpState and WeaponUp flags,
 * which Update reads each frame to decide where the hero and panel models go. Update also creates
 * the hero on first need, counts down the stamina timer, blink and idle animations, and starts
 * weapon sounds.
 */
using System;
using UnityEngine;

public class MenuPlayer : MonoBehaviour
{
	/// <summary>
	/// Source of every value this class shows. HeroZuo and HeroYou write playerHero back into it,
	/// and setBrideUpDefense can overwrite BrideBuyCurrency.
	/// </summary>
	public PlayerProperties ppts;
	public LoadPlayerXML playerXML;
    public UILabel HeroName;
    public  UILabel Gold;
    public  UILabel Gem;
    public UILabel Declaration;
	/// <summary>
	/// Unlock-button caption written by setHPATKDefense: a price with a suffix, or a plain word
	/// when BuyKey is false.
	/// </summary>
	public UILabel JieShuo;
    public UILabel ShengJiText;
    public UILabel WeaponUpText;
    public UILabel BrideUpText;
    public UILabel ChuZhanText;
    public UILabel BrideSuiPian;
    public UILabel GuanKaShuoMing;

    //体力计时
    public UILabel TiLiTime;
	//碎片数量
	public UILabel BrideSuiPianNember;

    /// <summary>
    /// HP, ATK and Defense each need at least five sprites, because setHPATKDefense first hides
    /// indices 0–4 and then shows the first ppts.Hp / ATK / Defense of them.
    /// </summary>
    public UISprite[] HP;
	public UISprite[] ATK;
	public UISprite[] Defense;

	//升级面板
	public UISprite[] HpQian;
	public UISprite[] ATKQian;
	public UISprite[] DefenseQian;
	public UISprite[] HPHou;
	public UISprite[] ATKHou;
	public UISprite[] DefenseHou;
	public UISprite[] XingQian;
	public UISprite[] XingHou;
    /// <summary>
    /// Index 0 and index 1 hold the two weapon-tier sprites named "Weapon" + hero digit + tier
    /// digit.
    /// </summary>
    public UISprite[] WeaponUISprite;
    public UISprite[] WeaponXing;
    public UISprite[] WeaponXingQian;
    public UISprite[] WeaponXingHou;
    public UISprite[] WeaponSkill;
    /// <summary>
    /// Only element 0 is used, as the currency icon beside the weapon upgrade button.
    /// </summary>
    public UISprite[] HuoBi;
    /// <summary>
    /// setWeaponUpDefense hides index 0 when WeaponID is "2" and otherwise shows it; index 1 is
    /// toggled only inside the unlock branch.
    /// </summary>
    public UISprite[] YouJianTou;

    public UISprite[] BrideHuoBi;
    //女友面板
    public UISprite[] BrideTouXiang;
    //段位
    public UISprite[] HeroPinJie;
    public UISprite[] WeaponPinJie;
    public UISprite[] BridePinJie;
    /// <summary>
    /// Three markers. For Bride10–Bride30 exactly the matching one is active; Bride40 leaves them
    /// unchanged.
    /// </summary>
    public UISprite[] BrideXuanQu;
    /// <summary>
    /// Three level-star sprites, reset and refilled by setGuanKa.
    /// </summary>
    public UISprite[] GuanKaSp;
    //苦逼解锁武器
    public UILabel[] JieSuoWeapon;
    public UILabel[] WeaponName;
    public UILabel[] WeaponSkillName;
    /// <summary>
    /// Six labels. Indices 0–2 describe the current skill or bonus and 3–5 the second skill or the
    /// next bonus.
    /// </summary>
    public UILabel[] SkillLaber;
    public UILabel[] BrideName;
    /// <summary>
    /// Index 0 is the weapon progress text and index 1 the bride progress text, both in
    /// "done/needed" form.
    /// </summary>
    public UILabel[] ShengJiDengJi;
    public UILabel[] GuanKaLabel;
    /// <summary>
    /// Three reward labels that setGuanKa fills with the same value.
    /// </summary>
    public UILabel[] JiangLiJinBi;

    //女友图片技能
    public UISprite BrideSkill;
    //英雄升级货币
    public UISprite ShengjiHuobi;
    public UISprite JiesuoHuobi;

    public UISprite viptubiao;
    //苦逼解锁武器
    public GameObject JieSuoWeaponObject;
    public GameObject ShengJiWeaponObject;
    public GameObject ShengJiXianShi;
    public GameObject WeaponTiao;
    public GameObject WeaponYiJianShengji;
    public GameObject BrideYiJianShengJi;
    public GameObject BrideMianBan;


	//人物模型和动画播放
	public GameObject PlayerObject;
    public GameObject BridePlayObject;
    public GameObject YiJianManJi;
	public Animator PlayerAmt;
	/// <summary>
	/// Seconds left before the next idle show animation. It is refilled with a random 6–8 s.
	/// </summary>
	public float AmtPlayTime;


	//武器模型
	public Material yan;
	/// <summary>
	/// Countdown in seconds between blink sequences. Update resets it to 3 after scheduling one.
	/// </summary>
	public float zhayan;
	public  GameObject PlayerMesh;
    /// <summary>
    /// Set by reference in MyStaticFunc.AddHeroObject. WuqiMusic parents its sound objects under
    /// it, so it must be assigned before a show animation fires.
    /// </summary>
    public GameObject WuQi;
    //武器UP武器
	public GameObject WeaponObject;
    /// <summary>
    /// Created only on a setBrideUpDefense call made while BrideUpState is false. Later calls reuse
    /// it.
    /// </summary>
    public GameObject BrideObject;
    public GameObject WeaponTeXiao;
    public GameObject BrideJiesuo;
    public GameObject BrideShengJi;
    public GameObject BrideTeXiao;
    /// <summary>
    /// Set by setWeaponUpDefense. Update checks it before BrideUpState, and while it is true it
    /// spins WeaponObject and moves the hero to x = 100.
    /// </summary>
    public bool WeaponUp;
    /// <summary>
    /// Set at the end of setBrideUpDefense. Update then pins BrideObject in place and moves the
    /// hero to x = 100, unless WeaponUp is also set.
    /// </summary>
    public bool BrideUpState;
    // Use this for initialization
    void Start ()
	{
        // GameObject.Find returns null when no object has this name, and the GetComponent call
        // then throws.
        ppts = GameObject.Find("PlayerProperties").GetComponent<PlayerProperties>();
        playerXML = GameObject.Find("PlayerProperties").GetComponent<LoadPlayerXML>();
	}

    /// <summary>
    /// Builds the goal sentence from ppts.LevelType, sets the coin reward, and lights one star per
    /// earned star.
    /// </summary>
    public void setGuanKa()
    {

        GuanKaShuoMing.text = "关卡目标: ";
        switch (ppts.LevelType)
        {
            case LevelWindowType.COLLECTLEVEL:
                GuanKaShuoMing.text += "收集" + ppts.CollectionNumber + "个物品";
                break;
            case LevelWindowType.BATTLELEVEL:
                GuanKaShuoMing.text += "奔跑500米后杀死" + ppts.MonstersNumber + "只怪物";
                break;
            case LevelWindowType.MOTHERLEVELSTATE:
                GuanKaShuoMing.text += "奔跑500米后智斗" + ppts.YueMuNumber + "岳母";
                break;
            case LevelWindowType.GIANTRUBBERDUCKLEVELSTATE:
                GuanKaShuoMing.text += "杀死" + ppts.BossNumber + "个大黄鸭";
                break;
            // Matches the LevelType whose underlying value is 5.
            case 5:
                GuanKaShuoMing.text += "极限生存";
                break;
            default:
                break;
        }
        // The reward is 30 scaled by 10% per level and truncated toward zero. For LevelNumber 5:
        // 30 * 1.5 = 45, so the label reads "X45".
        JiangLiJinBi[0].text = "X" + (int)(30*(1+ppts.LevelNumber*0.1f));
        JiangLiJinBi[1].text = "X" + (int)(30*(1 + ppts.LevelNumber*0.1f));
        JiangLiJinBi[2].text = "X" + (int)(30*(1 + ppts.LevelNumber*0.1f));

		// Every star is reset to the unfinished sprite first so that stars from a previously shown
		// level do not linger. The loop below then marks the first LevelXingXing of them, which
		// needs LevelXingXing ≤ 3.
		for (int i = 0; i < 3; i++)
        {
            GuanKaSp[i].spriteName = "meiwancheng";
        }

        for (int i = 0; i < ppts.LevelXingXing; i++)
        {
            GuanKaSp[i].spriteName = "wancheng";
        }
    }

    /// <summary>
    /// Fills the bride panel from ppts: portrait, panel visibility, model, skill text, button
    /// caption, progress bar and rank icons. The stage, BrideRating / 5, drives most choices.
    /// Rating 0 means the bride is still locked.
    /// </summary>
    public void setBrideUpDefense()
    {
        // Prefix used for every sprite and prefab name below. It stays empty for Bride.None, which
        // leaves names such as "0" or "0P".
        string TouXiangName = string.Empty;
        switch (ppts.BrideID)
        {
            case Bride.None: break;
            case Bride.Bride10:
                TouXiangName = "Bride1";
                BrideXuanQu[0].gameObject.SetActive(true);
                BrideXuanQu[1].gameObject.SetActive(false);
                BrideXuanQu[2].gameObject.SetActive(false);
                BrideSuiPianNember.text = ppts.Bride10P + "/4";
                break;
            case Bride.Bride20:
                TouXiangName = "Bride2";
                 BrideXuanQu[1].gameObject.SetActive(true);
                BrideXuanQu[0].gameObject.SetActive(false);
                BrideXuanQu[2].gameObject.SetActive(false);
				BrideSuiPianNember.text = ppts.Bride20P + "/4";
				break;
            case Bride.Bride30:
                TouXiangName = "Bride3";
                BrideXuanQu[2].gameObject.SetActive(true);
                BrideXuanQu[1].gameObject.SetActive(false);
                BrideXuanQu[0].gameObject.SetActive(false);
				BrideSuiPianNember.text = ppts.Bride30P + "/4";
				break;
            case Bride.Bride40:
                TouXiangName = "Bride4";
				break;
            default:
                break;
        }
		// The skill icon always uses the stage-0 sprite of the chosen bride.
		BrideSkill.spriteName = TouXiangName + "0";


        //弄个底图
        if (ppts.BrideRating == 0)
        {
            BrideTouXiang[0].spriteName = TouXiangName + "0P";
            BrideTouXiang[0].width = 134;
            BrideTouXiang[0].height = 134;
            BrideSuiPian.gameObject.SetActive(true);
        }
        else
        {
            // Ratings 1–4 give stage 0, 5–9 give stage 1, and 10 or more fall through to stage 2.
            switch (ppts.BrideRating / 5)
            {
                case 0:
                    BrideTouXiang[0].spriteName = TouXiangName + "0";
                    break;
                case 1:
                    BrideTouXiang[0].spriteName = TouXiangName + "1";
                    break;
                case 2:
                    BrideTouXiang[0].spriteName = TouXiangName + "2";
                    break;
                default:
                    BrideTouXiang[0].spriteName = TouXiangName + "2";
                    break;
            }
            BrideTouXiang[0].width = 138;
            BrideTouXiang[0].height = 222;
            BrideSuiPian.gameObject.SetActive(false);
        }

        //判断 是否满级 是否解锁
        switch (ppts.BrideRating / 5)
        {
            case 0:
                BrideTouXiang[1].spriteName = TouXiangName + "1";
                BrideMianBan.SetActive(true);
                BrideYiJianShengJi.SetActive(true);
                break;
            case 1:
                BrideTouXiang[1].spriteName = TouXiangName + "2";
                BrideMianBan.SetActive(true);
                BrideYiJianShengJi.SetActive(true);
                break;
            default:
                BrideTouXiang[1].spriteName = TouXiangName + "2";
                BrideMianBan.SetActive(false);
                BrideYiJianShengJi.SetActive(false);
                break;
        }

        //做模型
        if (!BrideUpState)
        {
            BrideObject = Instantiate(Resources.Load("Bride/" + TouXiangName + "0")) as GameObject;
            BrideObject.transform.position = new Vector3(0f, 0.5f, 6.3f);
            BrideObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

            // Walks every child transform, attaches the stage's wing prefab to the first bone
            // named "Bip001 Neck", and stops. A model without that bone gets no wings.
            foreach (Transform bone in BrideObject.GetComponentsInChildren<Transform>())
            {
                if (bone.gameObject.name == "Bip001 Neck")
                {
                    GameObject wings = null;
                    switch (ppts.BrideRating / 5)
                    {
                        case 0:
                            wings = Instantiate(Resources.Load("Bride/chibang0")) as GameObject;
                            break;
                        case 1:
                            wings = Instantiate(Resources.Load("Bride/chibang1")) as GameObject;
                            break;
                        case 2:
                            wings = Instantiate(Resources.Load("Bride/chibang2")) as GameObject;
                            break;
                        default:
                            wings = Instantiate(Resources.Load("Bride/chibang2")) as GameObject;
                            break;
                    }
                    wings.transform.parent = bone;
                    wings.transform.localPosition = new Vector3(0.176f, -0.15f, -0.011f);
                    wings.transform.localRotation = Quaternion.Euler(new Vector3(-79.83557f, -94.51361f, -174.9255f));
                    // Stage-0 wings are drawn at 1.4× and later stages at 1×. The position and
                    // rotation offsets are the same for every stage.
                    if (ppts.BrideRating / 5 == 0)
                    {
                        wings.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                    }
                    else
                    {
                        wings.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    }
                    break;
                }
            }
            BrideName[0].text = ppts.BrideName;
            // '#' in the declaration text marks a line break for the label.
            BrideName[1].text = ppts.BrideDeclaration.Replace('#', '\n');
            BrideName[2].text = ppts.BrideName;
        }
		BrideName[3].text = ("技能名字:" + ppts.BrideSkillName + "#技能CD:" + ppts.BrideSkillCD + "秒#技能伤害:" + ppts.BrideSkillATK).Replace('#', '\n');
		// From rating 15 the second skill label repeats the main skill. Below 15 it shows the Xia
		// skill's name, cooldown and damage.
		if (ppts.BrideRating >= 15)
		{
			BrideName[4].text = ("技能名字:" + ppts.BrideSkillName + "#技能CD:" + ppts.BrideSkillCD + "秒#技能伤害:" + ppts.BrideSkillATK).Replace('#', '\n');
		}
		else
		{
			BrideName[4].text = ("技能名字:" + ppts.BrideSkillXiaName + "#技能CD:" + ppts.BrideSkillXiaCD + "秒#技能伤害:" + ppts.BrideSkillXiaATK).Replace('#', '\n');
		}
		BrideName[5].text = ppts.BrideSkillName;

        if (ppts.BrideRating >= 15)
        {
            // Rating 15 forces the maxed code -1, so the currency switch below shows the max
            // caption whatever currency was stored.
            ppts.BrideBuyCurrency = -1;
        }
        string shengji = null;
        // The caption verb depends on the rating. 0 picks the first word, a multiple of 5 the
        // second (e.g. 10 % 5 == 0), and any other rating the third.
        if (ppts.BrideRating == 0)
        {
            shengji = "求婚";
            BrideJiesuo.SetActive(true);
            BrideShengJi.SetActive(false);
        }
        else if (ppts.BrideRating % 5 == 0)
        {
            shengji = "进阶";
            BrideJiesuo.SetActive(false);
            BrideShengJi.SetActive(true);
        }
        else
        {
            shengji = "升级";
            BrideJiesuo.SetActive(false);
            BrideShengJi.SetActive(true);
        }
        if (ppts.BridePlayID == ppts.BrideID)
        {
            ChuZhanText.text = "取消出战";
        }
        else
        {
            ChuZhanText.text = "出战";
        }
        // Currency codes: -1 maxed, 0 free with no icon, 1 gold icon with price, 2 diamond icon
        // with price, 3 flower sprite with no price. Other codes leave the caption and icon
        // untouched.
        switch (ppts.BrideBuyCurrency)
        {
            case -1:
                BrideUpText.text = "已满级";
                BrideHuoBi[0].spriteName = "Hua";
                BrideHuoBi[0].gameObject.SetActive(true);
                break;
            case 0:
                BrideUpText.text = "免费" + shengji;
                BrideHuoBi[0].gameObject.SetActive(false);
                break;
            case 1:
                BrideUpText.text = ppts.BrideBuyMoney.ToString() + "  " + shengji;
                BrideHuoBi[0].spriteName = "Props_Money_Glod";
                BrideHuoBi[0].gameObject.SetActive(true);
                break;
            case 2:
                BrideUpText.text = ppts.BrideBuyMoney.ToString() + "  " + shengji;
                BrideHuoBi[0].spriteName = "Props_Money_Diamond";
                BrideHuoBi[0].gameObject.SetActive(true);
                break;
            case 3:
                BrideUpText.text = shengji;
                BrideHuoBi[0].spriteName = "Hua";
                BrideHuoBi[0].gameObject.SetActive(true);
                break;
            default:
                break;
        }

        //等级  经验条
        switch (ppts.BrideRating % 5)
        {
            case 1:
				BrideTeXiao.transform.localScale = new Vector3(ppts.BrideRatingUp / 2.0f, 1, 1);
				ShengJiDengJi[1].text = ppts.BrideRatingUp + "/" + 2;
				break;

            case 2:
				BrideTeXiao.transform.localScale = new Vector3(ppts.BrideRatingUp / 3.0f, 1, 1);
				ShengJiDengJi[1].text = ppts.BrideRatingUp + "/" + 3;
				break;

            case 3:
				BrideTeXiao.transform.localScale = new Vector3(ppts.BrideRatingUp / 5.0f, 1, 1);
				ShengJiDengJi[1].text = ppts.BrideRatingUp + "/" + 5;
				break;

            case 4:
				BrideTeXiao.transform.localScale = new Vector3(ppts.BrideRatingUp / 8.0f, 1, 1);
				ShengJiDengJi[1].text = ppts.BrideRatingUp + "/" + 8;
				break;

            // Multiples of 5, including 0, show a full bar as "8/8".
            case 0:
				ShengJiDengJi[1].text = 8 + "/" + 8;
				BrideTeXiao.transform.localScale = new Vector3(1, 1, 1);
				break;

            default:
                break;
        }
        //段位
        int pinjie = int.Parse(ppts.BridePinJie) + ppts.BrideRating / 5;
        if (pinjie >= 6)
        {
            pinjie = 6;
        }
        BridePinJie[0].spriteName = "Dengji" + pinjie;
        BridePinJie[1].spriteName = "Dengji" + pinjie;
        pinjie++;
        if (pinjie >= int.Parse(ppts.BridePinJie) + 3)
        {
            pinjie = int.Parse(ppts.BridePinJie) + 3;
        }
        BridePinJie[2].spriteName = "Dengji" + pinjie;
        // Set last so that later calls skip the model build and Update starts pinning BrideObject.
        BrideUpState = true;
    }
    //武器升级系统
    public void setWeaponUpDefense()
	{
        // Set first so that Update starts spinning WeaponObject. That is valid because this call
        // guarantees WeaponObject exists before it returns.
        WeaponUp = true;
        if (ppts.WeaponID == "-1" || ppts.WeaponRating == "5" )
        {
            JieSuoWeaponObject.SetActive(true);
            ShengJiWeaponObject.SetActive(false);
            ShengJiXianShi.SetActive(true);
            if (ppts.WeaponID == "2")
            {
                string gong = "恭喜满级#积分加成60%#金币加成60%#道具时间加成60%";
                JieSuoWeapon[0].text = gong.Replace('#', '\n');
                YouJianTou[1].gameObject.SetActive(false);
            }
            else
            {
                YouJianTou[1].gameObject.SetActive(true);
                JieSuoWeapon[0].text = ppts.WeaponDeclaration.Replace('#', '\n');
            }
            // Sprite names join (hero value − 1) with a tier digit. Hero value 2 gives "Weapon10"
            // and "Weapon11".
            WeaponUISprite[0].spriteName = "Weapon" + ((int)ppts.playerHero - 1) + "0";
            WeaponUISprite[1].spriteName = "Weapon" + ((int)ppts.playerHero - 1) + "1";
        }
        else
        {
            ShengJiWeaponObject.SetActive(true);
            JieSuoWeaponObject.SetActive(false);
        }
        //判断是否在已经解锁武器升级
        if (ppts.WeaponID == "0")
        {
            WeaponYiJianShengji.SetActive(true);
            ShengJiXianShi.SetActive(true);
            WeaponUISprite[0].spriteName = "Weapon" + ((int)ppts.playerHero - 1) + "0";
            WeaponUISprite[1].spriteName = "Weapon" + ((int)ppts.playerHero - 1) + "1";
        }
        if (ppts.WeaponID == "1")
        {
            WeaponYiJianShengji.SetActive(true);
            ShengJiXianShi.SetActive(true);
            WeaponUISprite[0].spriteName = "Weapon" + ((int)ppts.playerHero - 1) + "1";
            WeaponUISprite[1].spriteName = "Weapon" + ((int)ppts.playerHero - 1) + "2";
        }
        if (ppts.WeaponID == "2")
        {
            WeaponYiJianShengji.SetActive(false);
            YouJianTou[0].gameObject.SetActive(false);
            ShengJiXianShi.SetActive(false);
        }
        else
        {
            YouJianTou[0].gameObject.SetActive(true);
        }

        // The model is destroyed and reloaded when there is none yet or when its name differs from
        // WeaponID.
        if (WeaponObject == null || WeaponObject.name != ppts.WeaponID)
        {
            if (WeaponObject != null)
            {
                Destroy(WeaponObject);
            }
            if (ppts.WeaponID == "-1")
            {
                // An unowned weapon ("-1") previews the tier-0 model and names it "0".
                WeaponObject = Instantiate(Resources.Load("WuQi/Weapon" + ((int)ppts.playerHero - 1) + "0")) as GameObject;
                WeaponObject.transform.position = new Vector3(0f, 1.1f, 5f);
                WeaponObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 30));
                WeaponObject.name = "0";
            }
            else
            {
                // Prefab path is "WuQi/Weapon" + (hero − 1) + WeaponID. Hero value 1 with WeaponID
                // "1" loads "WuQi/Weapon01".
                WeaponObject = Instantiate(Resources.Load("WuQi/Weapon" + ((int)ppts.playerHero - 1) + ppts.WeaponID)) as GameObject;
                WeaponObject.transform.position = new Vector3(0f, 1.1f, 5f);
                WeaponObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 30));
                WeaponObject.name = ppts.WeaponID;
            }
        }
        WeaponSkillName[0].text = ppts.WeaponSkillID1Name;
        WeaponSkillName[1].text = ppts.WeaponSkillID2Name;

		string skill = null;
		string skillxia = null;
        // Sets the per-hero model scale and skill icon names. Cases with an empty body leave both
        // icon names null.
        switch (ppts.playerHero)
        {
            case PlayerHero.None:
                break;
            case PlayerHero.wangdongcheng:
				WeaponObject.transform.localScale = new Vector3(1f, 1f, 1f);
				skill = "Weapon00_Skill1";
				skillxia = "Weapon00_Skill2";
                break;
            case PlayerHero.yanyikuan:
				WeaponObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
				skill = "Weapon10_Skill1";
			    skillxia = "Weapon10_Skill2";
                break;
            case PlayerHero.wangtao:
				WeaponObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
				skill = "Weapon20_Skill1";
				skillxia = "Weapon20_Skill2";
                break;
            case PlayerHero.chenxiaodong:
				WeaponObject.transform.localScale = new Vector3(1f, 1f, 1f);
				skill = "Weapon30_Skill1";
				skillxia = "Weapon30_Skill2";
                break;
            case PlayerHero.heyi:
                break;
            case PlayerHero.tangzhenye:
                break;
            default:
                break;
        }
        WeaponSkill[0].spriteName = skill;
		WeaponSkill[1].spriteName = skillxia;
        // Hides five stars in each of the three rows. The first two rows then show WeaponRating
        // stars and the third shows one more, with index 4 as the limit. Rating "3" shows 3, 3 and
        // 4 stars; rating "5" shows 5 in every row.
        for (int i = 0; i < 5; i++)
        {
            WeaponXing[i].gameObject.SetActive(false);
            WeaponXingQian[i].gameObject.SetActive(false);
            WeaponXingHou[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < int.Parse(ppts.WeaponRating); i++)
        {
            WeaponXing[i].gameObject.SetActive(true);
            WeaponXingQian[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < int.Parse(ppts.WeaponRating) + 1; i++)
        {
            if (i <= 4)
            {
                WeaponXingHou[i].gameObject.SetActive(true);
            }
        }
        WeaponName[0].text = ppts.WeaponName1;
        WeaponName[1].text = ppts.WeaponName1;
        WeaponName[2].text = ppts.WeaponName2;
        // The price is written first so that the currency cases below can append the verb to it.
        WeaponUpText.text = ppts.WeaponBuyMoney.ToString();
        string shengji = null;
        if (ppts.WeaponID == "-1")
        {
            shengji = "召唤";
        }
        else if (ppts.WeaponRating == "5")
        {
            shengji = "进阶";
        }
        else
        {
            shengji = "升级";
        }
        // Same currency codes as the bride panel, except that code 3 appends "元" to the price and
        // hides the icon.
        switch (ppts.WeaponBuyCurrency)
        {
            case -1:
                WeaponUpText.text = "已满级";
                HuoBi[0].spriteName = "Hua";
                HuoBi[0].gameObject.SetActive(true);
                break;
            case 0:
                WeaponUpText.text = "免费" + shengji;
                HuoBi[0].gameObject.SetActive(false);
                break;
            case 1:
                WeaponUpText.text = WeaponUpText.text + "  " + shengji;
                HuoBi[0].spriteName = "Props_Money_Glod";
                HuoBi[0].gameObject.SetActive(true);
                break;
            case 2:
                WeaponUpText.text = WeaponUpText.text + "  " + shengji;
                HuoBi[0].spriteName = "Props_Money_Diamond";
                HuoBi[0].gameObject.SetActive(true);
                break;
            case 3:
                WeaponUpText.text = WeaponUpText.text + "  元" + shengji;
                HuoBi[0].gameObject.SetActive(false);
                break;
            default:
                break;
        }


		// Same 2/3/5/8 step counts keyed on WeaponRating. Rating "4" with WeaponRatingUp 6 gives
		// scale 0.75 and "6/8". Rating "5" only updates the text, against 5, and keeps the bar's
		// last scale.
		switch (ppts.WeaponRating)
		{
            case "1":

                    WeaponTiao.transform.localScale = new Vector3(ppts.WeaponRatingUp / 2.0f, 1, 1);
                    ShengJiDengJi[0].text = ppts.WeaponRatingUp + "/" + 2;

                break;
            case "2":

                    WeaponTiao.transform.localScale = new Vector3(ppts.WeaponRatingUp / 3.0f, 1, 1);
                    ShengJiDengJi[0].text = ppts.WeaponRatingUp + "/" + 3;


                break;
            case "3":

                    WeaponTiao.transform.localScale = new Vector3(ppts.WeaponRatingUp / 5.0f, 1, 1);
                    ShengJiDengJi[0].text = ppts.WeaponRatingUp + "/" + 5;


                break;
            case "4":

                    WeaponTiao.transform.localScale = new Vector3(ppts.WeaponRatingUp / 8.0f, 1, 1);
                    ShengJiDengJi[0].text = ppts.WeaponRatingUp + "/" + 8;


                break;
            case "5":

                    ShengJiDengJi[0].text = ppts.WeaponRatingUp + "/" + 5;

                break;
            default:
                break;
        }

        // Tiers "0" and "1" show skill name, cooldown and damage for their own skill plus the Xia
        // skill. Every other WeaponID ("-1", "2") shows percentage bonuses instead.
        if (ppts.WeaponID == "0")
        {
            SkillLaber[0].text = ppts.WeaponSkillID1Name;
            SkillLaber[1].text = "冷却时间" + ppts.WeaponSkillID1CD + "秒";
            SkillLaber[2].text = "技能伤害" + ppts.WeaponSkillID1ATK;
            SkillLaber[3].text = ppts.WeaponSkillIDXiaName;
            SkillLaber[4].text = "冷却时间" + ppts.WeaponSkillIDXiaCD + "秒";
            SkillLaber[5].text = "技能伤害" + ppts.WeaponSkillIDXiaATK;
        }
        else if (ppts.WeaponID == "1")
        {
            SkillLaber[0].text = ppts.WeaponSkillID2Name;
            SkillLaber[1].text = "冷却时间" + ppts.WeaponSkillID2CD + "秒";
            SkillLaber[2].text = "技能伤害" + ppts.WeaponSkillID2ATK;
            SkillLaber[3].text = ppts.WeaponSkillIDXiaName;
            SkillLaber[4].text = "冷却时间" + ppts.WeaponSkillIDXiaCD + "秒";
            SkillLaber[5].text = "技能伤害" + ppts.WeaponSkillIDXiaATK;
        }
        else
        {
            string bonus = null;
            string nextBonus = null;
            // Rating n shows n×10% now and (n+1)×10% next, e.g. "3" → 30% / 40%. Ratings outside
            // "1"–"5" leave both null.
            switch (ppts.WeaponRating)
            {
                case "1":
                    bonus = "10%";
                    nextBonus = "20%";
                    break;
                case "2":
                    bonus = "20%";
                    nextBonus = "30%";
                    break;
                case "3":
                    bonus = "30%";
                    nextBonus = "40%";
                    break;
                case "4":
                    bonus = "40%";
                    nextBonus = "50%";
                    break;
                case "5":
                    bonus = "50%";
                    nextBonus = "60%";
                    break;
                default:
                    break;
            }
            SkillLaber[0].text = "积分加成" + bonus;
            SkillLaber[1].text = "金币加成" + bonus;
            SkillLaber[2].text = "道具时间加成" + bonus;
            SkillLaber[3].text = "积分加成" + nextBonus;
            SkillLaber[4].text = "金币加成" + nextBonus;
            SkillLaber[5].text = "道具时间加成" + nextBonus;
        }



        // The weapon rank is max(tier, 0) plus the base rank, capped at 6, and the next icon is
        // one higher, also capped at 6. Tier "1" with base "3" gives Dengji4 and Dengji5. "-1"
        // counts as 0.
        int pinjie = int.Parse(ppts.WeaponID);
        if (pinjie <= 0)
        {
            pinjie = 0;
        }
        pinjie = int.Parse(ppts.WeaponPinJie) + pinjie;
        if (pinjie >= 6)
            pinjie = 6;
        WeaponPinJie[0].spriteName = "Dengji" + pinjie;
        WeaponPinJie[1].spriteName = "Dengji" + pinjie;
        pinjie++;
        if (pinjie >= 6)
        {
            pinjie = 6;
        }
        WeaponPinJie[2].spriteName = "Dengji" + pinjie;
    }



    //英雄升级系统
    public void setHeroUpHPATKDefense()
	{
		for (int i = 0; i < 5; i++)
		{
			HpQian[i].gameObject.SetActive(false);
			ATKQian[i].gameObject.SetActive(false);
			DefenseQian[i].gameObject.SetActive(false);


			HPHou[i].gameObject.SetActive(false);
			ATKHou[i].gameObject.SetActive(false);
			DefenseHou[i].gameObject.SetActive(false);

			XingQian[i].gameObject.SetActive(false);
			XingHou[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < ppts.Hp; i++)
		{
			HpQian[i].gameObject.SetActive(true);
		}
		for (int i = 0; i < ppts.ATK; i++)
		{
			ATKQian[i].gameObject.SetActive(true);
		}
		for (int i = 0; i < ppts.Defense; i++)
		{
			DefenseQian[i].gameObject.SetActive(true);
		}
		for (int i = 0; i < ppts.Hp2; i++)
		{
			HPHou[i].gameObject.SetActive(true);
		}
		for (int i = 0; i < ppts.ATK2; i++)
		{
			ATKHou[i].gameObject.SetActive(true);
		}
		for (int i = 0; i < ppts.Defense2; i++)
		{
			DefenseHou[i].gameObject.SetActive(true);
		}
		for (int i = 0; i < ppts.Rating; i++)
		{
			XingQian[i].gameObject.SetActive(true);
			XingHou[i].gameObject.SetActive(true);
            
		}

        // XingHou shows one star beyond the current rating. Rating 2 lights XingHou 0–2. At rating
        // 5 the last index, 4, is shown again.
        if (ppts.Rating == 5)
        {
            XingHou[4].gameObject.SetActive(true);
        }
        else
        {
            XingHou[ppts.Rating].gameObject.SetActive(true);
        }
		ShengJiText.text = ppts.BuyMoney.ToString();
        // The one-tap max button is shown by default and hidden only for the maxed code -1.
        YiJianManJi.SetActive(true);
        // Currency codes: -1 maxed, 0 free, 1 gold, 2 diamond, 3 price with "元". Codes 0 and 3 use
        // the flower sprite.
        switch (ppts.BuyCurrency)
		{
			case -1:
				ShengJiText.text = "已满级";
				ShengjiHuobi.spriteName = "Hua";
                YiJianManJi.SetActive(false);
                break;
			case 0:
				ShengJiText.text = "免费升级";
				ShengjiHuobi.spriteName = "Hua";
                break;
			case 1:
				ShengJiText.text = ShengJiText.text + "升级";
				ShengjiHuobi.spriteName = "Props_Money_Glod";
                break;
			case 2:
				ShengJiText.text = ShengJiText.text + "升级";
				ShengjiHuobi.spriteName = "Props_Money_Diamond";
                break;
			case 3:
				ShengJiText.text = ShengJiText.text + "元升级";
				ShengjiHuobi.spriteName = "Hua";
                break;
            default:
                break;
        }
		HeroPinJie[1].spriteName = "Dengji" + ppts.PinJie;
	}
    //英雄解锁界面
    public void setHPATKDefense()
	{
		for (int i = 0; i < 5; i++)
		{
			HP[i].gameObject.SetActive(false);
			ATK[i].gameObject.SetActive(false);
			Defense[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < ppts.Hp; i++)
		{
			HP[i].gameObject.SetActive(true);
		}
		for (int i = 0; i < ppts.ATK; i++)
		{
			ATK[i].gameObject.SetActive(true);
		}
		for (int i = 0; i < ppts.Defense; i++)
		{
			Defense[i].gameObject.SetActive(true);
		}
		Declaration.text = ppts.Declaration;
		// When BuyKey is true the caption is the price with a currency suffix. Code 0 or an
		// unknown code leaves the bare price and the previous icon.
		if (ppts.BuyKey)
		{
			JieShuo.text = ppts.BuyMoney.ToString();
			switch (ppts.BuyCurrency)
			{
				case 1:
					JieShuo.text = JieShuo.text + "解锁";
					JiesuoHuobi.spriteName = "Props_Money_Glod";
					break;
				case 2:
					JieShuo.text = JieShuo.text + "解锁";
					JiesuoHuobi.spriteName = "Props_Money_Diamond";
					break;
				case 3:
					JieShuo.text = JieShuo.text + "元解锁";
				    JiesuoHuobi.spriteName = "Hua";
                        break;
                default:
                    break;
            }
		}
		else
		{
			// When BuyKey is false, a non-negative currency code shows the upgrade word and -1
			// shows the maxed text.
			if (ppts.BuyCurrency >= 0)
			{
                JiesuoHuobi.spriteName = "Hua";
                JieShuo.text = "升级";
            }
			else
			{
                JiesuoHuobi.spriteName = "Hua";
                JieShuo.text = "已满级";
            }
		}
		HeroPinJie[0].spriteName = "Dengji" + ppts.PinJie;
    }

    //关卡体力
    public void SetGuanKaTiLi()
    {
        if(ppts.WuXianTiLi == 1)
        {
            GuanKaLabel[0].text = "无限";
        }
        else
        {
            GuanKaLabel[0].text = "X" + ppts.Prop_Item_Tili;
        }
    }


	/// <summary>
	/// Builds the base hero model with a shadow child, refreshes gold/gem and the declaration, and
	/// then asks MyStaticFunc.AddHeroObject for the hero mesh, which also fills WuQi and yan.
	/// AddBride comes last because it parents the bride under PlayerObject.
	/// </summary>
	public void AddHero()
	{

		PlayerObject = Instantiate(Resources.Load("Player/XL_wangdongchengBone")) as GameObject;
        PlayerObject.transform.position = new Vector3(0f, 0f, 7.3f);
        PlayerObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        PlayerAmt = PlayerObject.GetComponent<Animator>();
        GameObject yingzi = Instantiate(Resources.Load("yingzi")) as GameObject;
        yingzi.transform.parent = PlayerObject.transform;
        yingzi.transform.localPosition = new Vector3(0f, 0f, 0);
        yingzi.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        SetGoldGem();
        Declaration.text = ppts.Declaration;
        PlayerMesh = MyStaticFunc.AddHeroObject(ppts, PlayerObject, ref WuQi, ref yan, PlayerAmt, HeroName);
        AddBride();
    }

    public void SetGoldGem()
    {
        Gold.text = ppts.Gold.ToString();
        Gem.text = ppts.Gem.ToString();
    }

    //做女朋友
    public void AddBride()
    {
        if (BridePlayObject != null)
        {
            Destroy(BridePlayObject);
        }
        string BridePlayerPrefabName = string.Empty;
        switch (ppts.BridePlayID)
        {
            case Bride.None: return;
            case Bride.Bride10:
                BridePlayerPrefabName = "Bride10";
                break;
            case Bride.Bride20:
                BridePlayerPrefabName = "Bride20";
                break;
            case Bride.Bride30:
                BridePlayerPrefabName = "Bride30";
                break;
            case Bride.Bride40:
                BridePlayerPrefabName = "Bride40";
                break;
            default:
                break;
        }
        BridePlayObject = Instantiate(Resources.Load("Bride/"+ BridePlayerPrefabName )) as GameObject;
        // Same neck-bone wing attachment and stage scaling as in setBrideUpDefense.
        foreach (Transform bone in BridePlayObject.GetComponentsInChildren<Transform>())
        {
            if (bone.gameObject.name == "Bip001 Neck")
            {
                GameObject wings = null;
                switch (ppts.BrideRating / 5)
                {
                    case 0:
                        wings = Instantiate(Resources.Load("Bride/chibang0")) as GameObject;
                        break;
                    case 1:
                        wings = Instantiate(Resources.Load("Bride/chibang1")) as GameObject;
                        break;
                    case 2:
                        wings = Instantiate(Resources.Load("Bride/chibang2")) as GameObject;
                        break;
                    default:
                        wings = Instantiate(Resources.Load("Bride/chibang2")) as GameObject;
                        break;
                }
                wings.transform.parent = bone;
                wings.transform.localPosition = new Vector3(0.176f, -0.15f, -0.011f);
                wings.transform.localRotation = Quaternion.Euler(new Vector3(-79.83557f, -94.51361f, -174.9255f));
                if (ppts.BrideRating / 5 == 0)
                {
                    wings.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                }
                else
                {
                    wings.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }
                break;
            }
        }
        // Parented with local offsets so the bride follows the hero when Update moves
        // PlayerObject.
        BridePlayObject.transform.parent = PlayerObject.transform;
        BridePlayObject.transform.localPosition = new Vector3(0.744f, 1.582f, -0.42f);
        BridePlayObject.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);

    }


    public void setviptubiao()
    {
        // VIP level 0 shows the same icon as level 1; any other level maps to "vip" + level.
        if (ppts.PlayerVIP == 0)
        {
            viptubiao.spriteName = "vip1";
        }
        else
        {
            viptubiao.spriteName = "vip" + ppts.PlayerVIP;
        }
    }


    /// <summary>
    /// Steps to the previous hero among values 1–4, wrapping 1 → 4. It then reloads the hero data,
    /// refreshes the unlock panel and swaps only the mesh, so PlayerObject and its Animator are
    /// reused.
    /// </summary>
    public void HeroZuo()
    {
        Destroy(PlayerMesh);
        int heroId = (int)ppts.playerHero;
        heroId--;
        // Decrementing 1 gives 0, which wraps to 4.
        if (heroId <= 0)
        {
            heroId = 4;
        }
        ppts.playerHero = (PlayerHero)heroId;
        LoadPlayerXML.getMyHero(ppts);
        setHPATKDefense();
        PlayerMesh = MyStaticFunc.AddHeroObject(ppts, PlayerObject, ref WuQi, ref yan, PlayerAmt, HeroName);
    }
    /// <summary>
    /// Steps to the next hero, wrapping 4 → 1, with the same reload-and-swap steps as HeroZuo.
    /// </summary>
    public void HeroYou()
    {
        Destroy(PlayerMesh);
        int heroId = (int)ppts.playerHero;
        heroId++;
        if (heroId >= 5)
        {
            heroId = 1;
        }
        ppts.playerHero = (PlayerHero)heroId;
        LoadPlayerXML.getMyHero(ppts);
        setHPATKDefense();
        PlayerMesh = MyStaticFunc.AddHeroObject(ppts, PlayerObject, ref WuQi, ref yan, PlayerAmt, HeroName);
    }

    /// <summary>
    /// First step of the blink: offset 0.25, then zha2 after 0.01 s.
    /// </summary>
    void zha1()
    {

        yan.SetTextureOffset("_MainTex", new Vector2(0.25f, 0.0f));
        // Invoke resolves methods by name string, so renaming zha1–zha3 breaks the chain without a
        // compile error.
        Invoke("zha2", 0.01f);
    }
    /// <summary>
    /// Offset 0.5, then back to 0 in zha3 after 0.1 s.
    /// </summary>
    void zha2()
    {
        yan.SetTextureOffset("_MainTex", new Vector2(0.5f, 0.0f));
        Invoke("zha3", 0.1f);
    }
    void zha3()
    {
        yan.SetTextureOffset("_MainTex", new Vector2(0.0f, 0.0f));
    }




    // Update is called once per frame
    void Update()
	{
        // Unlimited stamina shows "∞" and refreshes the level stamina label every frame.
        if (ppts.WuXianTiLi == 1)
        {
            TiLiTime.text = "∞";
            SetGuanKaTiLi();
        }else if (PlayerProperties.ppts.Prop_Item_Tili >= 100)
        {
            TiLiTime.text = "∞";
        }
        else
        {
            // Whole seconds are split into minutes and seconds: 125.7 → 125 → "02:05".
            TiLiTime.text = ((int)ppts.TiLiTime / 60).ToString("00") + ":" + ((int)ppts.TiLiTime % 60).ToString("00");
        }

        if (yan != null)
        {
            // Every 3 s a blink sequence starts 0.1 s later, lasting about 0.11 s in all.
            zhayan -= Time.deltaTime;
            if (zhayan <= 0)
            {
                Invoke("zha1", 0.1f);
                zhayan = 3f;
            }
        }
        // This lazy creation builds the hero on the first frame after Start and again whenever
        // PlayerObject has been destroyed. The same frame then continues to the animation
        // countdown.
        if (PlayerObject == null)
        {
            AddHero();
        }
        else
        {
            if(WeaponUp)
            {
                // Turns 1 degree per frame about the world up axis, so the spin speed follows the
                // frame rate.
                WeaponObject.transform.Rotate(new Vector3(0, 1, 0), Space.World);
                PlayerObject.transform.position = new Vector3(100f, 0f, 6.3f);
            }
            else if(BrideUpState)
            {
                BrideObject.transform.position = new Vector3(0f, 0.5f, 6.3f);
                PlayerObject.transform.position = new Vector3(100f, 0f, 6.3f);
            }
            else
            {
                PlayerObject.transform.position = new Vector3(0f, 0.1f, 6.3f);
            }
            // An inactive hero is re-enabled. It plays the stand clip and fires the show animation
            // at once, with a sound when it has a weapon. A new 6–8 s wait is drawn, and this
            // frame's countdown is skipped.
            if (PlayerObject.activeSelf == false)
            {
                PlayerObject.SetActive(true);
				//播放站立动作.....
				PlayerAmt.Play("WangDongChengStand", 0);
                if (ppts.WeaponID == "-1")
                {
                    PlayerAmt.SetInteger("ShowInt1", (int)ppts.playerHero);
                }
                else
                {
                    WuqiMusic();
                    PlayerAmt.SetInteger("ShowInt2", (int)ppts.playerHero);
                }
                AmtPlayTime = UnityEngine.Random.Range(6f, 8f);
                return;
            }
        }



		// When the countdown expires the show parameter is set to the hero value: ShowInt1 without
		// a weapon, ShowInt2 plus a sound with one. On every other frame both are reset to 0, so
		// the trigger lasts a single frame.
		if (PlayerAmt != null)
		{
            if (ppts.WeaponID == "-1")
            {                
                AmtPlayTime -= Time.deltaTime;
                if (AmtPlayTime <= 0)
                {
                    PlayerAmt.SetInteger("ShowInt1", (int)ppts.playerHero);
                    AmtPlayTime = UnityEngine.Random.Range(6f, 8f);
                }
                else
                {
                    PlayerAmt.SetInteger("ShowInt1", 0);
                    PlayerAmt.SetInteger("ShowInt2", 0);
                }
            }
            else
            {
                AmtPlayTime -= Time.deltaTime;
                if (AmtPlayTime <= 0)
                {
                    WuqiMusic();
                    PlayerAmt.SetInteger("ShowInt2", (int)ppts.playerHero);
                    AmtPlayTime = UnityEngine.Random.Range(6f, 8f);
                }
                else
                {
                    PlayerAmt.SetInteger("ShowInt1", 0);
                    PlayerAmt.SetInteger("ShowInt2", 0);
                }
            }
        }
	}

    /// <summary>
    /// Plays a hero-specific sound only while MenuMessage.m_menuMessage.KaiShi is active. It does
    /// this by instantiating an audio prefab under WuQi. The last two hero cases reuse
    /// "Audio/Hero1", and nothing here removes the spawned objects.
    /// </summary>
    void WuqiMusic()
    {
        if (MenuMessage.m_menuMessage.KaiShi.activeSelf)
        {
            switch (ppts.playerHero)
            {
                case PlayerHero.None:
                    break;
                case PlayerHero.wangdongcheng:
                    GameObject sound = Instantiate(Resources.Load("Audio/Hero0")) as GameObject;
                    sound.transform.parent = WuQi.transform;
                    break;
                case PlayerHero.yanyikuan:
                    sound = Instantiate(Resources.Load("Audio/Hero1")) as GameObject;
                    sound.transform.parent = WuQi.transform;
                    break;
                case PlayerHero.wangtao:
                    sound = Instantiate(Resources.Load("Audio/Hero2")) as GameObject;
                    sound.transform.parent = WuQi.transform;
                    break;
                case PlayerHero.chenxiaodong:
                    sound = Instantiate(Resources.Load("Audio/Hero3")) as GameObject;
                    sound.transform.parent = WuQi.transform;
				    break;
                case PlayerHero.heyi:
                    sound = Instantiate(Resources.Load("Audio/Hero1")) as GameObject;
                    sound.transform.parent = WuQi.transform;
				    break;
                case PlayerHero.tangzhenye:
                    sound = Instantiate(Resources.Load("Audio/Hero1")) as GameObject;
                    sound.transform.parent = WuQi.transform;
				    break;
                default:
                    break;
            }
            
        }
    }
}
