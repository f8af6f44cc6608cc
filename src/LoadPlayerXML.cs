/*
 * Loads the saved player record from Player.xml into a PlayerProperties component and combines it
 * with the Hero, Weapon, Skill, Bride and BrideSkill tables to fill in stats, skill details and
 * upgrade prices. Start finds the component and fixes the combat hero, and Update then runs the
 * load while the static GetPlayerMessage flag is false. getMyGold reads the flat counters, and
 * getMyHero hands the hero element to getHero, which calls getWeapon, which calls GetSkill; the
 * battle-bride element goes through GetBride and GetBrideSkill. Update then subtracts the offline
 * time from two countdowns, rolls the daily counters and saves through ppts.UpXml.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;

using UnityEngine;


public class LoadPlayerXML : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance because it is static. getMyHero sets it to true only after
    /// Player.xml was found, so until then Update repeats the whole load on every frame.
    /// </summary>
    public static bool GetPlayerMessage = false;
    /// <summary>
    /// The component that every loader below writes into. Start assigns it, and Update relies on
    /// that because Unity calls Start before the first Update.
    /// </summary>
    public PlayerProperties ppts;

    void Start()
    {
        // Looks the object up by its scene name. If no object has that name, Find returns null and
        // this line throws.
        ppts = GameObject.Find("PlayerProperties").GetComponent<PlayerProperties>();

        // Must be set before getMyHero runs, because the hero switch and the weapon ID arithmetic
        // in getHero and getWeapon both read playerHero.
        ppts.playerHero = PlayerHero.yanyikuan;//战斗英雄

        // Runs before any XML has been read, so it sees whatever BridePlayID the component already
        // holds. getMyHero later sets BridePlayID from the file and GetBride sets BrideID again.
        if (ppts.BridePlayID != Bride.None)//出战新娘
        {
            ppts.BrideID = ppts.BridePlayID;
        }
    }

    void Update()
    {
        // getMyGold must run first, because it loads GameEndTime, which the time difference below
        // needs. getMyHero is the call that ends the repetition by setting the flag.
        if(GetPlayerMessage==false)
        {
            //金币物品
            getMyGold(ppts);

            //英雄 武器 技能
            getMyHero(ppts);

            //时间差值
            System.TimeSpan ts = DateTimeTool.InitDateTimeTool().TimeSpanForDateTime(ppts.GameEndTime, DateTimeTool.InitDateTimeTool().NowTime);
            // Logs the seconds elapsed since the saved end time, together with the current clock.
            print(ts.TotalSeconds);
            print(System.DateTime.Now);
            // Charges the offline time against the stamina countdown. For example, 300 saved
            // seconds and 120 elapsed seconds leave 180. Nothing in this file clamps the result,
            // so it can fall below zero.
            ppts.TiLiTime -= (float)ts.TotalSeconds;
            // The free-exploration countdown is reduced by the same elapsed seconds.
            ppts.MianFeiTanXian -= (float)ts.TotalSeconds;

            //探险任务
            if (ppts.WhatMonth == 0)
            {
                // First-time defaults: count 1, day 1, and WhatTime = 1 * 2 * 60 = 120.
                ppts.WhatCount = 1;
                ppts.WhatDay = 1;
                ppts.WhatTime = ppts.WhatCount * 2 * 60;
                // The current month is stored so this block does not run again on later loads.
                ppts.WhatMonth = System.DateTime.Now.Month;
            }

            //收集卡牌 云签到
            if (ppts.WhatMonthDay == 0)
            {
                // Seeds the stored day of the month on the first run, so the comparison below
                // starts out equal and nothing rolls over.
                ppts.WhatMonthDay = System.DateTime.Now.Day;
            }
        
            // Only the day of the month is compared, so the month plays no part in this test.
            if(System.DateTime.Now.Day!=ppts.WhatMonthDay)
            {
                // Yesterday's day number continues the streak. For example, a stored 14 with
                // today's 15 gives WhatDay + 1. Across a month boundary, a stored 31 with today's
                // 1 gives 1 - 1 = 0, so the streak resets.
                if (System.DateTime.Now.Day-1 == ppts.WhatMonthDay)
                {
                    // A new day always resets WhatCount to 1, whether or not the streak continues.
                    ppts.WhatCount = 1;
                    ppts.WhatDay += 1;
                }
                else
                {
                    // Any gap longer than one day, or any backward jump, restarts the streak at
                    // day 1.
                    ppts.WhatCount = 1;
                    ppts.WhatDay = 1;
                }
                // Stores today's month and day so the rollover happens only once per day change.
                // H_LingQuKaiKey is called after those values are stored, and UpXml then writes
                // everything back on each pass that reaches this point.
                ppts.WhatMonth = System.DateTime.Now.Month;
                ppts.WhatMonthDay = System.DateTime.Now.Day;
                ppts.H_LingQuKaiKey();
            }

            //保存数据
            ppts.UpXml();
        }
    }




    #region XML - 游戏数据
    //玩家属性1
    public static void getMyGold(PlayerProperties ppts)
    {
        // Every loader in this file opens Player.xml by itself. When the file is absent, xml stays
        // null, nothing is read, and only the guide initialisation after the loop runs, using the
        // GuidesState values already in ppts.
        XmlDocument xml = null;
        string subGameDataPath = MyStaticFunc.SetXMLpath("Player.xml");
        if (File.Exists(subGameDataPath))
        {
            xml = new XmlDocument();
            xml.Load(subGameDataPath);
        }

        if (xml != null)
        {
            // If the root element is missing, SelectSingleNode returns null and this line throws a
            // NullReferenceException.
            XmlNodeList nodeList = xml.SelectSingleNode("玩家属性").ChildNodes;
            // Each child is cast to XmlElement, so a comment or text node directly under the root
            // throws an InvalidCastException.
            foreach (XmlElement xe in nodeList) 
            {
                // Children are matched by element name in any order, and unknown names are
                // ignored. If a name appears twice, the later value wins, and int.Parse throws a
                // FormatException on text that is not an integer.
                if (xe.Name == "金币")
                {
                    ppts.Gold = int.Parse(xe.InnerText);
                }
                if (xe.Name == "宝石")
                {
                    ppts.Gem = int.Parse(xe.InnerText);
                }
                if (xe.Name == "VIP")
                {
                    ppts.PlayerVIP = int.Parse(xe.InnerText);
                }
                if (xe.Name == "领取VIP")
                {
                    ppts.LingQuVIP = int.Parse(xe.InnerText);
                }
                if (xe.Name == "护盾")
                {
                    ppts.Props_Skill_Shield = int.Parse(xe.InnerText);
                }
                if (xe.Name == "冲刺")
                {
                    ppts.Props_Pkill_Speed = int.Parse(xe.InnerText);
                }
                if (xe.Name == "双倍攻击")
                {
                    ppts.Props_Skill_Doubleattack = int.Parse(xe.InnerText);
                }
                if (xe.Name == "双倍金币")
                {
                    ppts.Props_Skill_Gold = int.Parse(xe.InnerText);
                }
                if (xe.Name == "一击必杀")
                {
                    ppts.Props_Skill_SkillSkillSkill = int.Parse(xe.InnerText);
                }
                if (xe.Name == "磁铁")
                {
                    ppts.Props_Skill_Magnet = int.Parse(xe.InnerText);
                }
                if (xe.Name == "双倍积分")
                {
                    ppts.Props_Skill_Integral = int.Parse(xe.InnerText);
                }
                if (xe.Name == "红色符石")
                {
                    ppts.Props_Article_Redstone = int.Parse(xe.InnerText);
                }
                if (xe.Name == "绿色符石")
                {
                    ppts.Props_Article_Greenstone = int.Parse(xe.InnerText);
                }
                if (xe.Name == "黄色符石")
                {
                    ppts.Props_Article_Yellowstone = int.Parse(xe.InnerText);
                }
                if (xe.Name == "紫色符石")
                {
                    ppts.Props_Article_Purplestone = int.Parse(xe.InnerText);
                }
                if (xe.Name == "体力")
                {
                    ppts.Prop_Item_Tili = int.Parse(xe.InnerText);
                }
                if (xe.Name == "免费复活")
                {
                    ppts.MianFeiFuHuo = int.Parse(xe.InnerText);
                }
                if (xe.Name == "免费抽奖")
                {
                    ppts.MianFeiChouJiang = int.Parse(xe.InnerText);
                }
                if (xe.Name == "游戏时间")
                {
                    // Holds the time saved at the end of the last session. Update measures the
                    // offline time from it.
                    ppts.GameEndTime = xe.InnerText;
                    // StartTime is filled only while it is still the empty string, so the first
                    // load keeps its value.
                    if (ppts.StartTime == string.Empty)
                    {
                        ppts.StartTime = xe.InnerText;
                    }
                }
                if (xe.Name == "体力倒计时")
                {
                    // float.Parse without a culture uses the current culture. A stored "2.5"
                    // therefore needs a dot decimal separator on the running machine.
                    ppts.TiLiTime = float.Parse(xe.InnerText);
                }
                if (xe.Name == "免费探索")
                {
                    ppts.MianFeiTanXian = float.Parse(xe.InnerText);
                }
                if (xe.Name == "无限体力")
                {
                    ppts.WuXianTiLi = int.Parse(xe.InnerText);
                }
                if (xe.Name == "GuidesState1")
                {
                    // The eight GuidesState elements map to indices 0 to 7, so the GuidesState
                    // array must hold at least eight entries.
                    ppts.GuidesState[0] = int.Parse(xe.InnerText);
                }
                if (xe.Name == "GuidesState2")
                {
                    ppts.GuidesState[1] = int.Parse(xe.InnerText);
                }
                if (xe.Name == "GuidesState3")
                {
                    ppts.GuidesState[2] = int.Parse(xe.InnerText);
                }
                if (xe.Name == "GuidesState4")
                {
                    ppts.GuidesState[3] = int.Parse(xe.InnerText);
                }
                if (xe.Name == "GuidesState5")
                {
                    ppts.GuidesState[4] = int.Parse(xe.InnerText);
                }
                if (xe.Name == "GuidesState6")
                {
                    ppts.GuidesState[5] = int.Parse(xe.InnerText);
                }
                if (xe.Name == "GuidesState7")
                {
                    ppts.GuidesState[6] = int.Parse(xe.InnerText);
                }
                if (xe.Name == "GuidesState8")
                {
                    ppts.GuidesState[7] = int.Parse(xe.InnerText);
                }
                if (xe.Name == "礼包")
                {
                    ppts.Tian7 = int.Parse(xe.InnerText);
                }

                // These five daily values are loaded here and then checked and adjusted by the
                // rollover logic in Update.
                if (xe.Name == "WhatDay")
                {
                    ppts.WhatDay = int.Parse(xe.InnerText);
                }
                if (xe.Name == "WhatCount")
                {
                    ppts.WhatCount = int.Parse(xe.InnerText);
                }
                if (xe.Name == "WhatTime")
                {
                    ppts.WhatTime = float.Parse(xe.InnerText);
                }
                if (xe.Name == "WhatMonth")
                {
                    ppts.WhatMonth = int.Parse(xe.InnerText);
                }
                if (xe.Name == "WhatMonthDay")
                {
                    ppts.WhatMonthDay = int.Parse(xe.InnerText);
                }
            }
        }

        //初始化引导
        Singleton<GuidesData>.getSingleton().SetDatas(ppts.GuidesState);
    }

    //玩家属性2 - 英雄 武器 技能
    public static void getMyHero(PlayerProperties ppts)
    {
        // Opens Player.xml again, separately from getMyGold. When the file is absent,
        // GetPlayerMessage stays false and Update retries on the next frame.
        XmlDocument xml = null;
        string subGameDataPath = MyStaticFunc.SetXMLpath("Player.xml");
        if (File.Exists(subGameDataPath))
        {
            xml = new XmlDocument();
            xml.Load(subGameDataPath);
        }

        if (xml != null)
        {
            //英雄
            XmlDocument xmlHero = MyStaticFunc.GetXmlDocument("Hero");
            // Child list of the Hero table's root. getHero searches it for the entry whose 名字
            // attribute matches the saved hero element.
            XmlNodeList heroList = xmlHero.SelectSingleNode("英雄属性").ChildNodes;


            // Walks the player file a second time. This pass handles only the hero elements and
            // the battle-bride element.
            XmlNodeList nodeList2 = xml.SelectSingleNode("玩家属性").ChildNodes;
            foreach (XmlElement xe2 in nodeList2)
            {
                // Several 角色 elements can exist. The switch on playerHero picks one by comparing
                // its 名字 attribute with a fixed name, and if several match, the last one processed
                // sets the values.
                if (xe2.Name == "角色")
                {
                    switch (ppts.playerHero)
                    {
                        // With no hero selected, no hero element is loaded and the ppts hero
                        // fields keep their previous values.
                        case PlayerHero.None:
                            break;
                        case PlayerHero.wangdongcheng:

                            #region 汪东城
                            if (xe2.GetAttribute("名字") == "汪东城")
                            {
                                getHero(ppts, xe2, heroList);
                            }
                            #endregion
                            break;
                        case PlayerHero.heyi:

                            #region 贺毅
                            if (xe2.GetAttribute("名字") == "贺毅")
                            {
                                getHero(ppts, xe2, heroList);
                            }
                            #endregion
                            break;
                        case PlayerHero.wangtao:

                            #region 王弢
                            if (xe2.GetAttribute("名字") == "王弢")
                            {
                                getHero(ppts, xe2, heroList);
                            }
                            #endregion
                            break;
                        case PlayerHero.yanyikuan:

                            #region 阎义宽
                            if (xe2.GetAttribute("名字") == "贺毅")
                            {
                                getHero(ppts, xe2, heroList);
                            }
                            #endregion

                            break;
                        case PlayerHero.chenxiaodong:

                            #region 陈晓东
                            if (xe2.GetAttribute("名字") == "陈晓东")
                            {
                                getHero(ppts, xe2, heroList);
                            }
                            #endregion

                            break;

                        case PlayerHero.tangzhenye:

                            #region 汤镇业
                            if (xe2.GetAttribute("名字") == "汤镇业")
                            {
                                getHero(ppts, xe2, heroList);
                            }
                            #endregion

                            break;
                        default:
                            break;
                    }
                }
                // The element text is an integer cast to the Bride enum.
                if (xe2.Name == "出战新娘")
                {
                    ppts.BridePlayID = (Bride)int.Parse(xe2.InnerText);

                    // When no bride is set for battle, Bride10 is loaded for display, passing
                    // false as the third argument. Otherwise the chosen bride is loaded with true.
                    if (ppts.BridePlayID == Bride.None)
                    {
                        GetBride(ppts, Bride.Bride10,false);
                    }
                    else
                    {
                        GetBride(ppts, ppts.BridePlayID,true);
                    }
                }
            }

            // Set only on this path, after the player file was found and read.
            GetPlayerMessage = true;
        }

    }

    //获取人物属性
    public static void getHero(PlayerProperties ppts, XmlElement xe,XmlNodeList xmlHero)
    {
        // Stays null if no Hero table entry has the same 名字 attribute. In that case the later
        // loops over it throw once a 等级 or 解锁 element is reached.
        XmlNodeList nodeList3 = null;
        //人物升级属性
        
        if (xmlHero != null)
        {
            foreach (XmlElement heroxe in xmlHero)
            {
                // The loop does not stop at the first match, so the last matching table entry is
                // the one kept.
                if (xe.GetAttribute("名字") == heroxe.GetAttribute("名字"))
                {
                    nodeList3 = heroxe.ChildNodes;
                }
            }
        }
        else
        {
            // Leaves every ppts hero field untouched when there is no table list.
            return;
        }

        //人物下标属性
        XmlNodeList nodeList = xe.ChildNodes;
        // The order of child elements matters. 解锁 reads ppts.Rating, so 等级 must come before it,
        // and 武器 calls getWeapon, which parses WeaponRating, so 武器等级 must come before 武器.
        foreach (XmlElement xe3 in nodeList)//等级 品阶
        {
            if (xe3.Name == "等级")
            {
                // The saved level selects the table element named 等级 plus the level text. For
                // example, level 3 selects the element named 等级3, which supplies Hp, ATK, Defense
                // and Declaration.
                ppts.Rating = int.Parse(xe3.InnerText);

                if (xmlHero != null)
                {
                    foreach (XmlElement xmlHerocomponent in nodeList3)//英雄升级属性
                    {
                        if (xmlHerocomponent.Name == "等级" + xe3.InnerText)
                        {
                            foreach (XmlElement xmlHeroe in xmlHerocomponent.ChildNodes)
                            {
                                if (xmlHeroe.Name == "血")
                                {
                                    ppts.Hp = int.Parse(xmlHeroe.InnerText);
                                }
                                if (xmlHeroe.Name == "攻击")
                                {
                                    ppts.ATK = int.Parse(xmlHeroe.InnerText);
                                }
                                if (xmlHeroe.Name == "防御")
                                {
                                    ppts.Defense = int.Parse(xmlHeroe.InnerText);
                                }
                                if (xmlHeroe.Name == "描述")
                                {
                                    ppts.Declaration = xmlHeroe.InnerText;
                                }
                            }
                        }
                    }
                }
            }
            if (xe3.Name == "品阶")
            {
                // Quality, weapon level and weapon quality are stored as the raw text. getWeapon
                // compares WeaponRating as a string and also parses it as an integer.
                ppts.PinJie = xe3.InnerText;
            }
            if (xe3.Name == "武器等级")
            {
                ppts.WeaponRating = xe3.InnerText;
            }
            if (xe3.Name == "武器品阶")
            {
                ppts.WeaponPinJie = xe3.InnerText;
            }
            if (xe3.Name == "武器升级")
            {
                ppts.WeaponRatingUp = int.Parse(xe3.InnerText);
            }
            if (xe3.Name == "武器")
            {
                // The table ID is "Weapon", then (int)playerHero - 1, then the weapon number. For
                // example, with (int)playerHero = 4 and WeaponID "1" the ID is "Weapon31". A
                // WeaponID of "-1" uses number 0 instead, so the same hero gets "Weapon30".
                ppts.WeaponID = xe3.InnerText;
                if (ppts.WeaponID == "-1")//没有武器时 获取默认武器名称
                {
                    getWeapon(ppts, "Weapon" + ((int)ppts.playerHero - 1).ToString() + "0");
                }
                else//否则获取人物武器名称
                {
                    getWeapon(ppts, "Weapon" + ((int)ppts.playerHero - 1).ToString() + ppts.WeaponID);
                }
            }


            if (xe3.Name == "解锁")
            {
                // Text "0" sets BuyKey and takes the purchase currency and cost from the current
                // level's element.
                if (xe3.InnerText == "0")
                {
                    ppts.BuyKey = true;

                    if (xmlHero != null)
                    {
                        foreach (XmlElement xmlHerocomponent in nodeList3)
                        {
                            if (xmlHerocomponent.Name == ("等级" + ppts.Rating))
                            {
                                foreach (XmlElement xmlHeroe in xmlHerocomponent.ChildNodes)
                                {
                                    if (xmlHeroe.Name == "购买方式")
                                    {
                                        ppts.BuyCurrency = int.Parse(xmlHeroe.InnerText);
                                    }
                                    if (xmlHeroe.Name == "花费")
                                    {
                                        ppts.BuyMoney = int.Parse(xmlHeroe.InnerText);
                                        // Logs the cost that was just read.
                                        print(ppts.BuyMoney);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other text clears BuyKey and reads the next level's stats into Hp2, ATK2
                    // and Defense2, along with that level's price. For example, Rating 3 reads the
                    // element named 等级4.
                    ppts.BuyKey = false;

                    if (xmlHero != null)
                    {
                        // Records whether an element for the next level exists.
                        bool GetMyHeroTiShengShuXingKey = false;
                        foreach (XmlElement xmlHerocomponent in nodeList3)
                        {

                            if (xmlHerocomponent.Name == ("等级" + (ppts.Rating + 1)))
                            {
                                foreach (XmlElement xmlHeroe in xmlHerocomponent.ChildNodes)
                                {
                                    if (xmlHeroe.Name == "血")
                                    {
                                        ppts.Hp2 = int.Parse(xmlHeroe.InnerText);
                                    }
                                    if (xmlHeroe.Name == "攻击")
                                    {
                                        ppts.ATK2 = int.Parse(xmlHeroe.InnerText);
                                    }
                                    if (xmlHeroe.Name == "防御")
                                    {
                                        ppts.Defense2 = int.Parse(xmlHeroe.InnerText);
                                    }
                                    if (xmlHeroe.Name == "购买方式")
                                    {
                                        ppts.BuyCurrency = int.Parse(xmlHeroe.InnerText);
                                    }
                                    if (xmlHeroe.Name == "花费")
                                    {
                                        ppts.BuyMoney = int.Parse(xmlHeroe.InnerText);
                                    }
                                }
                                // Set after the whole element has been read, so a match with no
                                // price children still counts as found.
                                GetMyHeroTiShengShuXingKey = true;
                            }
                        }

                        // With no next level, both price fields become -1, which marks that there
                        // is no further upgrade.
                        if(!GetMyHeroTiShengShuXingKey)
                        {
                            ppts.BuyCurrency = -1;
                            ppts.BuyMoney = -1;
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Fills the weapon skills, name, description and price from the Weapon table, and WeaponName2
    /// from the table entry that follows the matched one. The parameter is used only when the
    /// weapon level is not 5; at level 5 the ID is rebuilt from ppts.WeaponID.
    /// </summary>
    public static void getWeapon(PlayerProperties ppts, string WeaponID)
    {
        XmlDocument xml = MyStaticFunc.GetXmlDocument("Weapon");

        XmlNodeList nodeList = xml.SelectSingleNode("武器属性").ChildNodes;

        // count is the 1-based position of the current entry. WeaponC keeps the position of the
        // matched entry, so nodeList[WeaponC] is the entry right after it.
        int count = 0;
        int WeaponC = 0;
        foreach (XmlElement xe in nodeList)
        {
            count++;

            // WeaponRating is parsed on every iteration, so text that is not an integer throws a
            // FormatException even before any match.
            if(int.Parse(ppts.WeaponRating)==5)
            {
                if (ppts.WeaponID == "2")//武器最大为5级时，第二次进入该角色时 使下一级可观察度换变为-1（ 防止代码下方重复覆盖 ）
                {
                    // This runs for every table entry, before the next-weapon lookup below. That
                    // lookup can still overwrite the value if an entry with the next ID exists.
                    ppts.WeaponBuyCurrency = -1;
                }

                // The current weapon at level 5. Only the skill IDs and the name are read here;
                // the price fields come from the next weapon.
                if (xe.GetAttribute("ID") == ("Weapon" + ((int)ppts.playerHero - 1).ToString() + ppts.WeaponID))
                {
                    WeaponC = count;
                    foreach (XmlElement xmlcomponent in xe.ChildNodes)//获取武器属性
                    {
                        if (xmlcomponent.GetAttribute("等级") == ppts.WeaponRating)
                        {
                            foreach (XmlElement Weapon in xmlcomponent.ChildNodes)
                            {
                                if (Weapon.Name == "技能ID1")
                                {
                                    ppts.WeaponSkillID1 = Weapon.InnerText;
                                    // GetSkill is called right after each slot ID is assigned,
                                    // because it decides which slot it fills by comparing against
                                    // WeaponSkillID1.
                                    GetSkill(ppts, ppts.WeaponSkillID1);
                                }
                                if (Weapon.Name == "技能ID2")
                                {
                                    ppts.WeaponSkillID2 = Weapon.InnerText;
                                    GetSkill(ppts, ppts.WeaponSkillID2);
                                }
                            }
                        }
                        if (xmlcomponent.Name == "武器名字")
                        {
                            ppts.WeaponName1 = xmlcomponent.GetAttribute("名字");
                        }
                    }
                }
                // The next weapon is ppts.WeaponID + 1. For example, "1" looks up the ID ending in
                // 2, and its level 1 element supplies the price and description.
                if (xe.GetAttribute("ID") == ("Weapon" + ((int)ppts.playerHero - 1).ToString() + (int.Parse(ppts.WeaponID) + 1)))
                {
                    foreach (XmlElement xmlcomponent in xe.ChildNodes)//获取下一级属性
                    {
                        if (xmlcomponent.GetAttribute("等级") == 1.ToString())
                        {
                            foreach (XmlElement Weapon in xmlcomponent.ChildNodes)
                            {
                                if (Weapon.Name == "购买方式")
                                {
                                    ppts.WeaponBuyCurrency = int.Parse(Weapon.InnerText);
                                }
                                if (Weapon.Name == "花费")
                                {
                                    ppts.WeaponBuyMoney = int.Parse(Weapon.InnerText);
                                }
                                if (Weapon.Name == "描述")
                                {
                                    ppts.WeaponDeclaration = Weapon.InnerText;
                                }
                                }
                        }
                    }
                }
            }
            else if (xe.GetAttribute("ID") == WeaponID)
            {
                // Matched by the given ID at a level below 5. The current level supplies the
                // skills, price and description.
                WeaponC = count;
                foreach (XmlElement xmlcomponent in xe.ChildNodes)//获取武器属性
                {
                    if (xmlcomponent.GetAttribute("等级") == ppts.WeaponRating)
                    {
                        foreach (XmlElement xmlcomponent2 in xmlcomponent.ChildNodes)//获取武器属性
                        {
                            if (xmlcomponent2.Name == "技能ID1")
                            {
                                ppts.WeaponSkillID1 = xmlcomponent2.InnerText;
                                GetSkill(ppts, ppts.WeaponSkillID1);
                            }
                            if (xmlcomponent2.Name == "技能ID2")
                            {
                                ppts.WeaponSkillID2 = xmlcomponent2.InnerText;
                                GetSkill(ppts, ppts.WeaponSkillID2);
                            }
                            if (xmlcomponent2.Name == "购买方式")
                            {
                                ppts.WeaponBuyCurrency = int.Parse(xmlcomponent2.InnerText);
                            }
                            if (xmlcomponent2.Name == "花费")
                            {
                                ppts.WeaponBuyMoney = int.Parse(xmlcomponent2.InnerText);
                            }
                            if (xmlcomponent2.Name == "描述")
                            {
                                ppts.WeaponDeclaration = xmlcomponent2.InnerText;
                            }
                        }
                    }

                    // Skipped for the default weapon "-1" and when the next level would exceed 5.
                    // Both the current and the next level set the price inside the same loop, so
                    // the one processed last wins; with levels stored in ascending order, the next
                    // level's price is kept.
                    if (ppts.WeaponID != "-1" && int.Parse(ppts.WeaponRating) +1 <= 5)
                    {
                        if (xmlcomponent.GetAttribute("等级") == (int.Parse(ppts.WeaponRating) + 1).ToString())//获取下一级武器属性
                        {
                            foreach (XmlElement xmlcomponent2 in xmlcomponent.ChildNodes)
                            {
                                if (xmlcomponent2.Name == "购买方式")
                                {
                                    ppts.WeaponBuyCurrency = int.Parse(xmlcomponent2.InnerText);
                                }
                                if (xmlcomponent2.Name == "花费")
                                {
                                    ppts.WeaponBuyMoney = int.Parse(xmlcomponent2.InnerText);
                                }
                            }
                        }
                    }

                    // The weapon name comes from the child named 武器名字 and its 名字 attribute, not
                    // from a level element.
                    if(xmlcomponent.Name=="武器名字")
                    {
                        ppts.WeaponName1 = xmlcomponent.GetAttribute("名字");
                    }
                }
            }
        }
        // With no match, WeaponC stays 0 and the first entry's name is used. When the match is the
        // last entry, WeaponC equals Count and WeaponName2 is left unchanged.
        if(WeaponC<nodeList.Count)
        {
            XmlElement xe = (XmlElement)nodeList[WeaponC];
            foreach (XmlElement xmlcomponent in xe.ChildNodes)
            {
                if (xmlcomponent.Name == "武器名字")
                {
                    ppts.WeaponName2 = xmlcomponent.GetAttribute("名字");
                }
            }
        }
    }

    //获取技能属性
    public static void GetSkill(PlayerProperties ppts, string SkillID)
    {
        // "0" means the slot has no skill, so no name, CD or damage is loaded for it.
        if (SkillID == "0")return;
        XmlDocument xml = MyStaticFunc.GetXmlDocument("Skill");

        XmlNodeList nodeList = xml.SelectSingleNode("技能属性").ChildNodes;
        // An index loop is used here so that the entry at i + 1 can be read as the following
        // skill.
        for (int i = 0; i < nodeList.Count; i++)
        {
            XmlElement xe = (XmlElement)nodeList[i];
            if (xe.GetAttribute("ID") == SkillID)
            {
                // For weapon "0" and slot 1, or weapon "1" and slot 2, the entry right after the
                // matched skill fills the WeaponSkillIDXia fields. For example, a match at index 4
                // reads index 5, and a match in the last entry reads nothing.
                if (ppts.WeaponID == "0")
                {
                    if (ppts.WeaponSkillID1 == SkillID)
                    {
                        if (i+1<nodeList.Count)
                        {
                            XmlElement xed3 = (XmlElement)nodeList[i + 1];
                            foreach (XmlElement xmlcomponent in xed3.ChildNodes)
                            {
                                if (xmlcomponent.Name == "技能名字")
                                {
                                    ppts.WeaponSkillIDXiaName = xmlcomponent.InnerText;
                                }
                                if (xmlcomponent.Name == "技能CD")
                                {
                                    ppts.WeaponSkillIDXiaCD = int.Parse(xmlcomponent.InnerText);
                                }
                                if (xmlcomponent.Name == "技能伤害")
                                {
                                    ppts.WeaponSkillIDXiaATK = int.Parse(xmlcomponent.InnerText);
                                }
                            }
                        }
                    }
                }
                else if (ppts.WeaponID == "1")
                {
                    if (ppts.WeaponSkillID2 == SkillID)
                    {
                        if (i + 1 < nodeList.Count)
                        {
                            XmlElement xed3 =  (XmlElement)nodeList[i + 1];
                            foreach (XmlElement xmlcomponent in xed3.ChildNodes)
                            {
                                if (xmlcomponent.Name == "技能名字")
                                {
                                    ppts.WeaponSkillIDXiaName = xmlcomponent.InnerText;
                                }
                                if (xmlcomponent.Name == "技能CD")
                                {
                                    ppts.WeaponSkillIDXiaCD = int.Parse(xmlcomponent.InnerText);
                                }
                                if (xmlcomponent.Name == "技能伤害")
                                {
                                    ppts.WeaponSkillIDXiaATK = int.Parse(xmlcomponent.InnerText);
                                }
                            }
                        }
                    }
                }

                foreach (XmlElement xmlcomponent in xe.ChildNodes)//技能属性
                {
                    if (xmlcomponent.Name == "技能名字")
                    {
                        // The slot is chosen by comparing with WeaponSkillID1. If both slots hold
                        // the same ID, only slot 1 is filled.
                        if (ppts.WeaponSkillID1 == SkillID)
                        {
                            ppts.WeaponSkillID1Name = xmlcomponent.InnerText;
                        }
                        else 
                        {
                            ppts.WeaponSkillID2Name = xmlcomponent.InnerText;
                        }
                    }
                    if (xmlcomponent.Name == "技能CD")
                    {
                        if (ppts.WeaponSkillID1 == SkillID)
                        {
                            ppts.WeaponSkillID1CD = int.Parse(xmlcomponent.InnerText);
                        }
                        else
                        {
                            ppts.WeaponSkillID2CD =int.Parse(xmlcomponent.InnerText);
                        }
                    }
                    if (xmlcomponent.Name == "技能伤害")
                    {
                        if (ppts.WeaponSkillID1 == SkillID)
                        {
                            ppts.WeaponSkillID1ATK = int.Parse(xmlcomponent.InnerText);
                        }
                        else
                        {
                            ppts.WeaponSkillID2ATK = int.Parse(xmlcomponent.InnerText);
                        }
                    }
                }
                // Stops at the first entry with this ID, so later duplicates are ignored.
                break;
            }
        }
    }

    //获取新娘属性
    public static void GetBride(PlayerProperties ppts, Bride BrideID,bool BridePlayKey)
    {
        // BrideID is set before any lookup, so it changes even when the file is missing or no
        // entry matches.
        ppts.BrideID = BrideID;

        string B = string.Empty;
        // Maps the enum to the ID string used in both files. Bride.None and any unlisted value
        // leave B as the empty string.
        switch (BrideID)
        {
            case Bride.None:
                break;
            case Bride.Bride10:
                B = "Bride10";
                break;
            case Bride.Bride20:
                B = "Bride20";
                break;
            case Bride.Bride30:
                B = "Bride30";
                break;
            case Bride.Bride40:
                B = "Bride40";
                break;
            default:
                break;
        }

        XmlDocument xml = null;
        // Opens Player.xml once more. When it is absent, only BrideID has been changed.
        string subGameDataPath = MyStaticFunc.SetXMLpath("Player.xml");

        if (File.Exists(subGameDataPath))
        {
            xml = new XmlDocument();
            xml.Load(subGameDataPath);
        }

        if (xml != null)
        {
            // Both the player's 新娘 elements and the Bride table are scanned. The battle bride is
            // matched by ID in each.
            XmlNodeList nodeList = xml.SelectSingleNode("玩家属性").ChildNodes;

            XmlDocument Bridexml = MyStaticFunc.GetXmlDocument("Bride");
            XmlNodeList BridenodeList = Bridexml.SelectSingleNode("新娘属性").ChildNodes;

            foreach (XmlElement xe in nodeList)
            {
                if (xe.Name == "新娘")
                {
                    if(xe.GetAttribute("ID")=="Bride10")
                    {
                        // Children are read by position: [0] is the level, [1] the level-up value,
                        // [2] the quality text and [3] the value stored in Bride10P. The order
                        // must stay fixed, and a comment or text node at those positions makes the
                        // cast throw.
                        ppts.Bride10P = int.Parse(((XmlElement)xe.ChildNodes[3]).InnerText);
                        ppts.Bride10Rating = int.Parse(((XmlElement)xe.ChildNodes[0]).InnerText);
                    }
                    if (xe.GetAttribute("ID") == "Bride20")
                    {
                        ppts.Bride20P = int.Parse(((XmlElement)xe.ChildNodes[3]).InnerText);
                        ppts.Bride20Rating = int.Parse(((XmlElement)xe.ChildNodes[0]).InnerText);
                    }
                    // Only Bride10 to Bride30 get the per-bride P and Rating fields. A Bride40
                    // element is read only through the B match below.
                    if (xe.GetAttribute("ID") == "Bride30")
                    {
                        ppts.Bride30P = int.Parse(((XmlElement)xe.ChildNodes[3]).InnerText);
                        ppts.Bride30Rating = int.Parse(((XmlElement)xe.ChildNodes[0]).InnerText);
                    }
                    if (xe.GetAttribute("ID") == B)
                    {
                        ppts.BrideRating = int.Parse(((XmlElement)xe.ChildNodes[0]).InnerText);
                        ppts.BrideRatingUp = int.Parse(((XmlElement)xe.ChildNodes[1]).InnerText);
                        ppts.BridePinJie = ((XmlElement)xe.ChildNodes[2]).InnerText;
                        foreach (XmlElement xmlcomponent in BridenodeList)
                        {
                            if (xmlcomponent.GetAttribute("ID") == B)
                            {
                                XmlNodeList BridePropertyNodeList = xmlcomponent.ChildNodes;
                                // The first child of the table entry carries the bride's name in
                                // its 名字 attribute.
                                ppts.BrideName = ((XmlElement)BridePropertyNodeList[0]).GetAttribute("名字");
                                // A level of 0 means not owned yet. In that case the second child
                                // of the table entry supplies the purchase price, skill and
                                // description.
                                if (ppts.BrideRating == 0)
                                {
                                    // Enumerating an XmlNode walks its child nodes, so each child
                                    // of that second element is visited.
                                    foreach (XmlElement component in BridePropertyNodeList[1])
                                    {
                                        if (component.Name == "购买方式")
                                        {
                                            ppts.BrideBuyCurrency = int.Parse(component.InnerText);
                                        }
                                        if (component.Name == "花费")
                                        {
                                            ppts.BrideBuyMoney = int.Parse(component.InnerText);
                                        }
                                        if (component.Name == "技能ID1")
                                        {
                                            ppts.BridekillID = component.InnerText;
                                            GetBrideSkill(ppts, ppts.BridekillID);
                                        }
                                        if (component.Name == "描述")
                                        {
                                            ppts.BrideDeclaration = component.InnerText;
                                        }
                                    }
                                }
                                else
                                {
                                    // For an owned bride, the element whose 等级 attribute equals
                                    // the level supplies the skill and description. For example,
                                    // level 2 matches 等级="2".
                                    for (int i = 0; i < BridePropertyNodeList.Count; i++)
                                    {
                                        XmlElement Bridexe = (XmlElement)BridePropertyNodeList[i];
                                        if (Bridexe.GetAttribute("等级") == ppts.BrideRating.ToString())
                                        {
                                            foreach (XmlElement component in Bridexe.ChildNodes)
                                            {
                                                if (component.Name == "购买方式")
                                                {
                                                    ppts.BrideBuyCurrency = int.Parse(component.InnerText);
                                                }
                                                if (component.Name == "花费")
                                                {
                                                    ppts.BrideBuyMoney = int.Parse(component.InnerText);
                                                }
                                                if (component.Name == "技能ID1")
                                                {
                                                    ppts.BridekillID = component.InnerText;
                                                    GetBrideSkill(ppts, ppts.BridekillID);
                                                }
                                                if (component.Name == "描述")
                                                {
                                                    ppts.BrideDeclaration = component.InnerText;
                                                }
                                            }
                                            // Then the next element's price replaces the current
                                            // one, so the price shown is the next level's cost. At
                                            // the last element the current level's price stays.
                                            if (i + 1 < BridePropertyNodeList.Count)
                                            {
                                                Bridexe = (XmlElement)BridePropertyNodeList[i + 1];
                                                foreach (XmlElement component in Bridexe.ChildNodes)
                                                {
                                                    if (component.Name == "购买方式")
                                                    {
                                                        ppts.BrideBuyCurrency = int.Parse(component.InnerText);
                                                    }
                                                    if (component.Name == "花费")
                                                    {
                                                        ppts.BrideBuyMoney = int.Parse(component.InnerText);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    //获取新娘技能属性
    public static void GetBrideSkill(PlayerProperties ppts, string BrideSkillID)
    {
        // Fills the bride skill fields from the BrideSkill table, and the BrideSkillXia fields
        // from the entry right after the match. The same ID-plus-next-entry layout is used for
        // weapon skills in GetSkill.
        XmlDocument xml = MyStaticFunc.GetXmlDocument("BrideSkill");

        XmlNodeList nodeList = xml.SelectSingleNode("技能属性").ChildNodes;
        for (int i = 0; i < nodeList.Count; i++)
        {
            XmlElement xe = (XmlElement)nodeList[i];
            // There is no break, so the scan continues and a later entry with the same ID
            // overwrites the values.
            if (xe.GetAttribute("ID") == BrideSkillID)
            {
                foreach (XmlElement xmlcomponent in xe.ChildNodes)
                {
                    if (xmlcomponent.Name == "技能名字")
                    {
                        ppts.BrideSkillName = xmlcomponent.InnerText;
                    }
                    if (xmlcomponent.Name == "技能CD")
                    {
                        ppts.BrideSkillCD = int.Parse(xmlcomponent.InnerText);
                    }
                    if (xmlcomponent.Name == "技能伤害")
                    {
                        ppts.BrideSkillATK = int.Parse(xmlcomponent.InnerText);
                    }
                }
                // When the match is the last entry, the BrideSkillXia fields keep their previous
                // values.
                if (i + 1 < nodeList.Count)
                {
                    XmlElement xed3 = (XmlElement)nodeList[i + 1];
                    foreach (XmlElement xmlcomponent in xed3.ChildNodes)
                    {
                        if (xmlcomponent.Name == "技能名字")
                        {
                            ppts.BrideSkillXiaName = xmlcomponent.InnerText;
                        }
                        if (xmlcomponent.Name == "技能CD")
                        {
                            ppts.BrideSkillXiaCD = int.Parse(xmlcomponent.InnerText);
                        }
                        if (xmlcomponent.Name == "技能伤害")
                        {
                            ppts.BrideSkillXiaATK = int.Parse(xmlcomponent.InnerText);
                        }
                    }
                }
            }
        }
    }
    #endregion
}
