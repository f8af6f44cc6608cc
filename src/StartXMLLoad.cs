/*
 * Writes a default save named Player.xml, at the path that MyStaticFunc.SetXMLpath builds. It runs
 * once from Start, and only when no file exists there, so this code never replaces an existing
 * save. createXml builds the whole tree in memory: four 角色 records, the 出战新娘 value, four 新娘
 * records keyed Bride10 to Bride40 and 当前关卡. It then adds fifty 关卡 star slots under 所有关卡 and a
 * flat run of counters and flags. Finally it attaches the root and saves the document in one
 * write.
 */
using UnityEngine;
using System.Xml;
/// <summary>
/// 游戏的存储
/// </summary>
public class StartXMLLoad : MonoBehaviour {
    /// <summary>
    /// Holds the full save path resolved in createXml; because it is a field, the path stays
    /// available after the call.
    /// </summary>
    string filepath;
	// Use this for initialization
	void Start () {
        // Running this in Start means the default file is in place once the component has started,
        // as long as the write succeeds.
        createXml();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 创建保存文件
    /// </summary>
    public void createXml()
    {
        // The same resolved path serves both the existence test and the save, so the file that is
        // checked is the file that gets written.
        filepath = MyStaticFunc.SetXMLpath("Player.xml");
        // Existence alone decides this; an existing file, even an empty one or one with other
        // elements, is left untouched and gets no missing elements added.
        if (!System.IO.File.Exists(filepath))
        {
            //创建xml空文件
            XmlDocument xmlDoc = new XmlDocument();
            //这里是第一个元素
            XmlElement root = xmlDoc.CreateElement("玩家属性");
            //这里是第二个子元素
            XmlElement FirstChild = xmlDoc.CreateElement("角色");
            // Each 角色 carries a 名字 attribute and seven children in the same order: 等级, 品阶, 武器等级,
            // 武器品阶, 武器升级, 武器 and 解锁.
            FirstChild.SetAttribute("名字", "汪东城");
            // etmp is reused for every child; AppendChild has already attached the previous node
            // to FirstChild, so reassigning the variable loses nothing.
            XmlElement etmp = xmlDoc.CreateElement("等级");
            etmp.InnerText = "2";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("品阶");
            etmp.InnerText = "2";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器等级");
            etmp.InnerText = "1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器品阶");
            etmp.InnerText = "3";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器升级");
            etmp.InnerText = "0";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器");
            // 武器 starts at -1 in all four records, while every other numeric default in the
            // document is zero or positive.
            etmp.InnerText = "-1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("解锁");
            etmp.InnerText = "0";
            FirstChild.AppendChild(etmp);
            // The record must be appended to root before FirstChild is reassigned, or the finished
            // element would no longer be reachable.
            root.AppendChild(FirstChild);
            //创建第二个角色
            FirstChild = xmlDoc.CreateElement("角色");
            FirstChild.SetAttribute("名字", "贺毅");
            etmp = xmlDoc.CreateElement("等级");
            etmp.InnerText = "1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("品阶");
            etmp.InnerText = "1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器等级");
            etmp.InnerText = "1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器品阶");
            etmp.InnerText = "1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器升级");
            etmp.InnerText = "0";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器");
            etmp.InnerText = "-1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("解锁");
            // This second record is the only one of the four whose 解锁 starts at 1; the other three
            // start at 0.
            etmp.InnerText = "1";
            FirstChild.AppendChild(etmp);
            root.AppendChild(FirstChild);
            FirstChild = xmlDoc.CreateElement("角色");
            FirstChild.SetAttribute("名字", "王弢");
            etmp = xmlDoc.CreateElement("等级");
            etmp.InnerText = "4";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("品阶");
            etmp.InnerText = "3";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器等级");
            etmp.InnerText = "1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器品阶");
            etmp.InnerText = "2";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器升级");
            etmp.InnerText = "0";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器");
            etmp.InnerText = "-1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("解锁");
            etmp.InnerText = "0";
            FirstChild.AppendChild(etmp);
            root.AppendChild(FirstChild);
            //最后一个
            FirstChild = xmlDoc.CreateElement("角色");
            // Across the four records 等级 runs 2, 1, 4, 5 and 品阶 runs 2, 1, 3, 4, so document order
            // is not sorted by either value.
            FirstChild.SetAttribute("名字", "陈晓东");
            etmp = xmlDoc.CreateElement("等级");
            etmp.InnerText = "5";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("品阶");
            etmp.InnerText = "4";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器等级");
            etmp.InnerText = "1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器品阶");
            etmp.InnerText = "4";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器升级");
            etmp.InnerText = "0";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("武器");
            etmp.InnerText = "-1";
            FirstChild.AppendChild(etmp);
            etmp = xmlDoc.CreateElement("解锁");
            etmp.InnerText = "0";
            FirstChild.AppendChild(etmp);
            root.AppendChild(FirstChild);
            //当前角色
            XmlElement rootFirst = xmlDoc.CreateElement("出战新娘");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            // Each 新娘 record has an ID attribute and four children: 等级, 等级Up, 新娘品阶 and 碎片. All
            // four start at 0 except 新娘品阶, which is 1, 2, 2 and 3 for Bride10 through Bride40.
            rootFirst = xmlDoc.CreateElement("新娘");
            // The ID strings are Bride enum member names; Bride.None gets no record.
            rootFirst.SetAttribute("ID", "Bride10");
            XmlElement GemElement = xmlDoc.CreateElement("等级");
            GemElement.InnerText = "0";
            rootFirst.AppendChild(GemElement);

            XmlElement GemElementLevelUp = xmlDoc.CreateElement("等级Up");
            GemElementLevelUp.InnerText = "0";
            rootFirst.AppendChild(GemElementLevelUp);

            XmlElement GemElementType = xmlDoc.CreateElement("新娘品阶");
            GemElementType.InnerText = "1";
            rootFirst.AppendChild(GemElementType);

            XmlElement GemElementDebris = xmlDoc.CreateElement("碎片");
            GemElementDebris.InnerText = "0";
            rootFirst.AppendChild(GemElementDebris);
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("新娘");
            // Bride20 and Bride30 differ only in their ID, since both start with 新娘品阶 2.
            rootFirst.SetAttribute("ID", "Bride20");
            GemElement = xmlDoc.CreateElement("等级");
            GemElement.InnerText = "0";
            rootFirst.AppendChild(GemElement);

            GemElementLevelUp = xmlDoc.CreateElement("等级Up");
            GemElementLevelUp.InnerText = "0";
            rootFirst.AppendChild(GemElementLevelUp);

            GemElementType = xmlDoc.CreateElement("新娘品阶");
            GemElementType.InnerText = "2";
            rootFirst.AppendChild(GemElementType);

            GemElementDebris = xmlDoc.CreateElement("碎片");
            GemElementDebris.InnerText = "0";
            rootFirst.AppendChild(GemElementDebris);
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("新娘");
            rootFirst.SetAttribute("ID", "Bride30");
            GemElement = xmlDoc.CreateElement("等级");
            GemElement.InnerText = "0";
            rootFirst.AppendChild(GemElement);

            GemElementLevelUp = xmlDoc.CreateElement("等级Up");
            GemElementLevelUp.InnerText = "0";
            rootFirst.AppendChild(GemElementLevelUp);

            GemElementType = xmlDoc.CreateElement("新娘品阶");
            GemElementType.InnerText = "2";
            rootFirst.AppendChild(GemElementType);

            GemElementDebris = xmlDoc.CreateElement("碎片");
            GemElementDebris.InnerText = "0";
            rootFirst.AppendChild(GemElementDebris);
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("新娘");
            rootFirst.SetAttribute("ID", "Bride40");
            GemElement = xmlDoc.CreateElement("等级");
            GemElement.InnerText = "0";
            rootFirst.AppendChild(GemElement);

            GemElementLevelUp = xmlDoc.CreateElement("等级Up");
            GemElementLevelUp.InnerText = "0";
            rootFirst.AppendChild(GemElementLevelUp);

            GemElementType = xmlDoc.CreateElement("新娘品阶");
            GemElementType.InnerText = "3";
            rootFirst.AppendChild(GemElementType);

            GemElementDebris = xmlDoc.CreateElement("碎片");
            GemElementDebris.InnerText = "0";
            rootFirst.AppendChild(GemElementDebris);
            root.AppendChild(rootFirst);

            // 当前关卡 starts at 1, the same value as the first 几关 attribute written below.
            rootFirst = xmlDoc.CreateElement("当前关卡");
            rootFirst.InnerText = "1";
            root.AppendChild(rootFirst);

            // 所有关卡 carries a single 章节 attribute and holds the per-level entries built by the
            // loop.
            rootFirst = xmlDoc.CreateElement("所有关卡");
            rootFirst.SetAttribute("章节", "梦幻小镇");
            // The bound is inclusive, so i runs from 1 to 50 and exactly fifty 关卡 elements are
            // made; i = 1 yields 几关="1" and i = 50 yields the last one.
            for (int i = 1; i <= 50; i++)
            {
                XmlElement picElement = xmlDoc.CreateElement("关卡");
                picElement.SetAttribute("几关", i.ToString());
                // Each 关卡 gets a single 星星 child, which starts at 0.
                XmlElement captionElement = xmlDoc.CreateElement("星星");
                captionElement.InnerText = "0";
                picElement.AppendChild(captionElement);
                rootFirst.AppendChild(picElement);
            }
            root.AppendChild(rootFirst);

            // 金币 starts at 50 and 宝石 at 0. Both are created before either is appended, so their
            // document order, 金币 then 宝石, follows the AppendChild calls.
            XmlElement rootFirst1 = xmlDoc.CreateElement("金币");
            rootFirst1.InnerText = "50";
            XmlElement rootFirst2 = xmlDoc.CreateElement("宝石");
            rootFirst2.InnerText = "0";
            root.AppendChild(rootFirst1);
            root.AppendChild(rootFirst2);

            // VIP through 紫色符石 are single text counters, and each one starts at 0.
            rootFirst = xmlDoc.CreateElement("VIP");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("领取VIP");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("护盾");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("冲刺");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("双倍攻击");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("双倍金币");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("一击必杀");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("磁铁");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("双倍积分");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("红色符石");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("绿色符石");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("黄色符石");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("紫色符石");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            // 体力 at 100 and 免费复活 at 2 are among the few nonzero counters.
            rootFirst = xmlDoc.CreateElement("体力");
            rootFirst.InnerText = "100";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("免费复活");
            rootFirst.InnerText = "2";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("免费抽奖");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("游戏时间");
            // 游戏时间 is the only default that depends on when the file is created. It is
            // DateTimeTool's NowTime converted by its DateTimeToString, with InitDateTimeTool
            // called once for each use.
            rootFirst.InnerText = DateTimeTool.InitDateTimeTool().DateTimeToString(DateTimeTool.InitDateTimeTool().NowTime);
            root.AppendChild(rootFirst);

            // 无限体力 through 体力倒计时 all start at 0.
            rootFirst = xmlDoc.CreateElement("无限体力");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("音乐");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("免费探索");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("礼包");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("体力倒计时");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            // GuidesState1 to GuidesState8 are eight separate elements, each starting at 0, rather
            // than one indexed list.
            rootFirst = xmlDoc.CreateElement("GuidesState1");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("GuidesState2");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("GuidesState3");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("GuidesState4");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("GuidesState5");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("GuidesState6");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("GuidesState7");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("GuidesState8");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            // WhatDay and WhatCount start at 1, WhatTime at 120, and WhatMonth and WhatMonthDay at
            // 0.
            rootFirst = xmlDoc.CreateElement("WhatDay");
            rootFirst.InnerText = "1";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("WhatCount");
            rootFirst.InnerText = "1";
            root.AppendChild(rootFirst);
           
            rootFirst = xmlDoc.CreateElement("WhatTime");
            rootFirst.InnerText = "120";
            root.AppendChild(rootFirst);
            rootFirst = xmlDoc.CreateElement("WhatMonth");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);

            rootFirst = xmlDoc.CreateElement("WhatMonthDay");
            rootFirst.InnerText = "0";
            root.AppendChild(rootFirst);
            

            // root becomes the single document element only after the whole tree is built. The
            // following Save then writes everything to filepath at once and throws if the path
            // cannot be written.
            xmlDoc.AppendChild(root);
            //保存xml
            xmlDoc.Save(filepath);
        }
    }
}
