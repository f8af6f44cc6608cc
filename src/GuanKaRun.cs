/*
 * Drives a level-select screen that shows one chapter at a time, using Player.xml and the level
 * XML. Start loads the saved level into ppts.LevelNumber, works out the chapter index, and sets
 * which of _index1 and _index2 are shown. shang and xia step that index and call getGuanKa, which
 * replaces the page prefab and passes the current chapter's element to LevelNumberZj.
 * LevelNumberZj updates up to ten slots and calls LoadLevelXML to fill each slot's GuanKaMessage.
 * ppts.LevelNumber and GuanKaIndex are the shared state.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public class GuanKaRun : MonoBehaviour {

    /// <summary>
    /// Start overwrites this with the PlayerProperties component it finds by name, so a value set
    /// in the inspector is not kept.
    /// </summary>
    public PlayerProperties ppts;
    /// <summary>
    /// Holds the current page instance; getGuanKa destroys it and builds a new one on every call.
    /// </summary>
    public GameObject guanKa;
    /// <summary>
    /// Marker effect on the button of the latest reached level; the old marker is destroyed before
    /// a new one is made.
    /// </summary>
    public GameObject guankatexiao;

    public GameObject _index1;
    public GameObject _index2;

    /// <summary>
    /// Chapter names in chapter order; getGuanKa compares ZhangJie[GuanKaIndex] with each chapter
    /// attribute in Player.xml.
    /// </summary>
    public string[] ZhangJie;
    public int GuanKaIndex;//哪个章节

	// Use this for initialization
	void Start () {
        // Needs a scene object named PlayerProperties; without it Find returns null and this line
        // throws.
        ppts = GameObject.Find("PlayerProperties").GetComponent<PlayerProperties>();       

        ZhangJie = new string[5];
        ZhangJie[0] = "梦幻小镇";
        ZhangJie[1] = "初遇佳人";
        ZhangJie[2] = "怦然心动";
        ZhangJie[3] = "情定三生";
        ZhangJie[4] = "长相厮守";

        getLevelNumber();
        // Each chapter holds ten levels, counted from 1: levels 1 to 10 give 0, 11 gives 1 and 45
        // gives 4. Level 0 gives -1 / 10, which C# truncates to 0, and anything past level 50 is
        // clamped to 4 below.
        GuanKaIndex = (ppts.LevelNumber-1) / 10;
        // _index1 is hidden on the last chapter, _index2 on the first, and both show in between.
        if (GuanKaIndex >= 4)
        {
            GuanKaIndex = 4;
            _index1.SetActive(false);
            _index2.SetActive(true);
        }
        else if (GuanKaIndex <= 0)
        {
            GuanKaIndex = 0;
            _index1.SetActive(true);
            _index2.SetActive(false);
        }
        else
        {
            _index1.SetActive(true);
            _index2.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Steps one chapter forward, stopping at 4, and rebuilds the page; no lower check is needed
    /// because the index only grows here.
    /// </summary>
    public void shang()
    {
        GuanKaIndex++;
        if (GuanKaIndex >= 4)
        {
            GuanKaIndex = 4;
            _index1.SetActive(false);
            _index2.SetActive(true);
        }
        else
        {
            _index1.SetActive(true);
            _index2.SetActive(true);
        }
        getGuanKa();
    }

    /// <summary>
    /// Steps one chapter back, stopping at 0, then rebuilds the page.
    /// </summary>
    public void xia()
    {
        GuanKaIndex--;
        if (GuanKaIndex <= 0)
        {
            GuanKaIndex = 0;
            _index1.SetActive(true);
            _index2.SetActive(false);
        }
        else
        {
            _index1.SetActive(true);
            _index2.SetActive(true);
        }
        getGuanKa();
    }


    /// <summary>
    /// Reads the saved level into ppts.LevelNumber. If the file is missing, the current value is
    /// left unchanged; if several elements match, the last one wins.
    /// </summary>
    public void getLevelNumber()
    {
        XmlDocument doc = null;
        string path = MyStaticFunc.SetXMLpath("Player.xml");
        if (File.Exists(path))//判断文件是否存在
        {
            doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            doc.XmlResolver = null;
            doc.Load(path);
        }

        if (doc != null)
        {
            // If the root element is missing, SelectSingleNode returns null and this line throws.
            XmlNodeList xnl_wanjiashuxing = doc.SelectSingleNode("玩家属性").ChildNodes;
            // The foreach casts each child to XmlElement, so a comment node among them throws
            // InvalidCastException; int.Parse throws FormatException on text that is not a number.
            foreach (XmlElement xe in xnl_wanjiashuxing)
            {
                if (xe.Name == "当前关卡")
                {
                    ppts.LevelNumber = int.Parse(xe.InnerText);
                }
            }
        }
    }

    public void getGuanKa()
    {
        if (guanKa != null)
        {
            Destroy(guanKa);
        }
        // The page is loaded by resource path and parented under the object named Camera; its y
        // offset scales with screen height against 1014, so a screen 2028 pixels tall gives -180.
        guanKa = (GameObject)Instantiate(Resources.Load("guanka/GuankaRun"));
        GameObject canVasYS = GameObject.Find("Camera");
        guanKa.transform.parent = canVasYS.transform;
        guanKa.transform.localPosition = new Vector3(0, -90 * (Screen.height / 1014f));
        guanKa.transform.localScale = new Vector3(1, 1, 1);

        XmlDocument doc = null;
        string path = MyStaticFunc.SetXMLpath("Player.xml");
        if (File.Exists(path))//判断文件是否存在
        {
            doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
        }

        if (doc != null)
        {
            XmlNodeList xnl_wanjiashuxing = doc.SelectSingleNode("玩家属性").ChildNodes;
            foreach (XmlElement xe in xnl_wanjiashuxing)
            {
                // Only the element for the current chapter is used, with ppts.LevelNumber as the
                // unlock limit.
                if (xe.Name == "所有关卡" && xe.GetAttribute("章节") == ZhangJie[GuanKaIndex])
                {
                    LevelNumberZj(xe, ppts.LevelNumber);
                }
            }
        }
    }

    /// <summary>
    /// Child i of the chapter element stands for level GuanKaIndex * 10 + i + 1 and is skipped
    /// unless its level attribute matches, so the children must be in level order; in chapter 1, i
    /// = 3 is level 14.
    /// </summary>
    public void LevelNumberZj(XmlElement xe,int index)
    {
        for (int i = 0; i < xe.ChildNodes.Count; i++)
        {
            XmlElement xe_GuanKa = (XmlElement)xe.ChildNodes[i];
            if (xe_GuanKa.GetAttribute("几关") == (GuanKaIndex * 10 + i + 1).ToString())
            {
                int stars = int.Parse(xe_GuanKa.ChildNodes[0].InnerText);
                GameObject guanka_moshi = null;
                GuanKaMessage gkm = null;
                int containerIndex = 0;
                // Slots 0 to 4 are in container 1 and slots 5 to 9 in container 0, and i % 5 gives
                // the place inside; i = 7 goes to container 0, place 2.
                if (i <= 4)
                {
                    containerIndex = 1;
                }
                // GetComponentsInChildren with no arguments includes the slot itself but skips
                // inactive objects, so children that are inactive in the prefab are left
                // untouched.
                foreach (Transform child in guanKa.transform.GetChild(0).GetChild(containerIndex).GetChild(i % 5).GetComponentsInChildren<Transform>())
                {
                    if (child.name == "Button")
                    {
                        gkm = child.gameObject.GetComponent<GuanKaMessage>();
                        //得到当前chart 和最大chart index 
                        if (GuanKaIndex * 10 + i  >= index)
                        {
                            // The button is hidden once its zero-based position reaches
                            // ppts.LevelNumber, so a LevelNumber of 13 shows levels 1 to 13 and
                            // hides 14 onward.
                            child.gameObject.SetActive(false);
                        }
                        else
                        {
                            child.gameObject.SetActive(true);
                        }
                        // Position index - 1 is the level equal to LevelNumber itself; for 13 that
                        // is chapter 1, i = 2.
                        if (GuanKaIndex * 10 + i == index-1)
                        {
                            if (guankatexiao != null)
                            {
                                Destroy(guankatexiao);
                            }
                            guankatexiao = (GameObject)Instantiate(Resources.Load("guankatexiao"));
                            guankatexiao.transform.position = child.transform.position;
                            guankatexiao.transform.parent = child;
                        }
                    }
                    // xx1, xx2 and xx3 show when the star count is at least 1, 2 and 3 in turn.
                    if (child.name == "xx1")
                    {
                        if (stars >= 1)
                            child.gameObject.SetActive(true);
                        else
                            child.gameObject.SetActive(false);
                    }
                    if (child.name == "xx2")
                    {
                        if (stars >= 2)
                            child.gameObject.SetActive(true);
                        else
                            child.gameObject.SetActive(false);
                    }
                    if (child.name == "xx3")
                    {
                        if (stars >= 3)
                            child.gameObject.SetActive(true);
                        else
                            child.gameObject.SetActive(false);
                    }
                    if (child.name == "Guan")
                    {
                        child.gameObject.GetComponent<UILabel>().text = (GuanKaIndex * 10 + i + 1).ToString();
                    }
                    if (child.name == "moshi")
                    {
                        // Kept for LoadLevelXML; if a slot has no moshi or Button child, null is
                        // passed and LoadLevelXML throws when it uses it.
                        guanka_moshi = child.gameObject;
                    }
                }

                LoadLevelXML(xe.GetAttribute("章节"), GuanKaIndex * 10 + i + 1, gkm, guanka_moshi);
            }
        }
    }

    /// <summary>
    /// Finds the chapter by its name attribute and the level by its number attribute, then reads
    /// the level's first child: its type attribute picks the icon, and its child elements fill gkm.
    /// </summary>
    public void LoadLevelXML(string zhangjie,int guan,GuanKaMessage gkm,GameObject moshi)
    {
        XmlDocument doc = MyStaticFunc.GetXmlDocument("Level");

        XmlNodeList xnl_guankashuxing = doc.SelectSingleNode("关卡属性").ChildNodes;
        foreach (XmlElement xe_ZhangJie in xnl_guankashuxing)
        {
            if (xe_ZhangJie.GetAttribute("名字") == zhangjie)
            {
                foreach (XmlElement xe_Guan in xe_ZhangJie.ChildNodes)
                {
                    if (xe_Guan.GetAttribute("关") == guan.ToString())
                    {
                        XmlElement xe_tubiao = (XmlElement)xe_Guan.ChildNodes[0];
                        // The type picks the sprite named moshi plus the number, so type 2 uses
                        // moshi2, and picks one of four icon offsets; any other type keeps the
                        // prefab position.
                        int MoShi = int.Parse(xe_tubiao.GetAttribute("类型"));
                        moshi.GetComponent<UISprite>().spriteName = "moshi" + MoShi;
                        switch (MoShi)
                        {
                            case LevelWindowType.COLLECTLEVEL: moshi.transform.localPosition = new Vector3(-28, 54, 0);
                                break;
                            case LevelWindowType.BATTLELEVEL: moshi.transform.localPosition = new Vector3(0, 44, 0);
                                break;
                            case LevelWindowType.MOTHERLEVELSTATE: moshi.transform.localPosition = new Vector3(8, 51, 0);
                                break;
                            case LevelWindowType.GIANTRUBBERDUCKLEVELSTATE: moshi.transform.localPosition = new Vector3(0, 49, 0);
                                break;

                            default:
                                break;
                        }
                        // gkm comes from the freshly built page, so any field with no matching
                        // element keeps its prefab value.
                        gkm.LevelType = MoShi;
                        gkm.LevelNember = guan;

                        foreach (XmlElement xe_Guan_ATK in xe_tubiao.ChildNodes)
                        {
                            if (xe_Guan_ATK.Name == "收集物品")
                            {
                                gkm.CollectionType = xe_Guan_ATK.InnerText;
                            }
                            if (xe_Guan_ATK.Name == "收集物品数量")
                            {
                                gkm.CollectionNumber = int.Parse(xe_Guan_ATK.InnerText);
                            }

                            if (xe_Guan_ATK.Name == "杀怪ID")
                            {
                                gkm.MonstersATKID = xe_Guan_ATK.InnerText;
                            }
                            if (xe_Guan_ATK.Name == "杀怪个数")
                            {
                                gkm.MonstersNumber = int.Parse(xe_Guan_ATK.InnerText);
                            }

                            if (xe_Guan_ATK.Name == "怪物ID1")
                            {
                                gkm.MonsterID[0] = xe_Guan_ATK.InnerText;
                            }
                            if (xe_Guan_ATK.Name == "怪物HP1")
                            {
                                gkm.MonsterHP[0] = int.Parse(xe_Guan_ATK.InnerText);
                            }

                            if (xe_Guan_ATK.Name == "怪物ID2")
                            {
                                gkm.MonsterID[1] = xe_Guan_ATK.InnerText;
                            }
                            if (xe_Guan_ATK.Name == "怪物HP2")
                            {
                                gkm.MonsterHP[1] = int.Parse(xe_Guan_ATK.InnerText);
                            }

                            if (xe_Guan_ATK.Name == "怪物ID3")
                            {
                                gkm.MonsterID[2] = xe_Guan_ATK.InnerText;
                            }
                            if (xe_Guan_ATK.Name == "怪物HP3")
                            {
                                gkm.MonsterHP[2] = int.Parse(xe_Guan_ATK.InnerText);
                            }

                            if (xe_Guan_ATK.Name == "杀死岳母数")
                            {
                                gkm.YueMuNumber = int.Parse(xe_Guan_ATK.InnerText);
                            }
                            if (xe_Guan_ATK.Name == "岳母HP")
                            {
                                gkm.YueMuHP = int.Parse(xe_Guan_ATK.InnerText);
                            }

                            if (xe_Guan_ATK.Name == "杀死鸭子数")
                            {
                                // On the giant rubber duck level type this element also sets
                                // MonstersATKID to YaZi, but an element for MonstersATKID that
                                // comes later still overwrites it.
                                if (MoShi == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE)
                                {
                                    gkm.MonstersATKID = "YaZi";
                                }
                                gkm.BossNumber = int.Parse(xe_Guan_ATK.InnerText);
                            }
                            if (xe_Guan_ATK.Name == "鸭子HP")
                            {
                                gkm.BossHP = int.Parse(xe_Guan_ATK.InnerText);
                            }
                        }
                        
                    }
                }
            }
        }
    }
}
