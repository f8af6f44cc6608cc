/*
 * Builds the level-select grid from two XML sources. OnCreate first reads the current level from
 * the saved player file into ppts.LevelNumber. It then reads the saved per-level records and
 * passes them to LevelNumberZj. LevelNumberZj walks a 10 by 5 grid of 50 cells under guanKa,
 * unlocking cells below the current level, drawing stars, moving the camera to the newest cell,
 * and filling each GuanKaMessage from the static level data through LoadLevelXML.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Color = UnityEngine.Color;

public class GuanKaUI : ViewModule
{
    /// <summary>
    /// Root of the grid; children 0 to 9 are rows of five cells, and child 10 holds one extra cell
    /// under its child 2.
    /// </summary>
    public GameObject guanKa;
    public GameObject guankatexiao;
    public GameObject _index1;
    public GameObject _index2;
    public GameObject ViewCamera;
    private PlayerProperties ppts;
    /// <summary>
    /// One GuanKaMessage per grid cell, indexed cell = row * 5 + column, so the 50 slots match the
    /// 10 by 5 grid.
    /// </summary>
    private GuanKaMessage[] gkm;
    /// <summary>
    /// Mode icon sprite of each cell, with the same indexing as gkm.
    /// </summary>
    private UISprite[] moshi;
    
    public GuanKaUI(string path)
        : base(path)
    {
    }
    public override void OnCreate()
    {
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        guanKa = dic["AnchorGuanKa"];
        ViewCamera = dic["View Camera"];
        ppts = PlayerProperties.ppts;
        gkm = new GuanKaMessage[50];
        moshi = new UISprite[50];
        // Must run before getGuanKa, since the unlock test and camera position read the
        // ppts.LevelNumber set here.
        getLevelNumber();
        getGuanKa();
    }
    public override void Open()
    {
        base.Open();
    }
    public void getLevelNumber()
    {
        XmlDocument xml = null;    //定义一个XmlDocument对象
        string xmlPath = MyStaticFunc.SetXMLpath("Player.xml");
        // When the save file is missing, xml stays null and ppts.LevelNumber keeps whatever it
        // already held.
        if (System.IO.File.Exists(xmlPath))
        {
            xml = new XmlDocument();
            // A null XmlResolver stops external DTDs and entities from being fetched while
            // loading.
            xml.XmlResolver = null;
            xml.Load(xmlPath);

        }
        if (xml != null)
        {
            XmlNodeList Nodes = xml.SelectSingleNode("玩家属性").ChildNodes;

            // foreach casts every child to XmlElement, so a comment or text node at this level
            // throws InvalidCastException.
            foreach (XmlElement xe in Nodes)
            {
                //寻找节点
                if (xe.Name == "当前关卡")
                {
                    // int.Parse throws on non-numeric text; if several such elements exist, the
                    // last one wins.
                    ppts.LevelNumber = int.Parse(xe.InnerText);
                }
            }
        }
    }
    public void getGuanKa()
    {
        XmlDocument xml = null;    //定义一个XmlDocument对象
        string xmlPath = MyStaticFunc.SetXMLpath("Player.xml"); 
        
        if (System.IO.File.Exists(xmlPath))
        {
            xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(xmlPath);

        }
        if (xml != null)
        {
            XmlNodeList Nodes = xml.SelectSingleNode("玩家属性").ChildNodes;

            foreach (XmlElement xe in Nodes)
            {
                //寻找节点
                if (xe.Name == "所有关卡")
                {
                    // If no such element exists, LevelNumberZj is never called and no cell is set
                    // up.
                    LevelNumberZj(xe, ppts.LevelNumber);
                }
            }
        }
    }
    /// <summary>
    /// xe is the saved level list, whose child n holds cell n's saved data; index is the current
    /// level, and cells 0 to index - 1 count as unlocked.
    /// </summary>
    public void LevelNumberZj(XmlElement xe,int index)
    {     
        XmlDocument xml = MyStaticFunc.GetXmlDocument("Level");
        XmlNodeList nodeLevel = xml.SelectSingleNode("关卡属性").ChildNodes;

        // The extra cell outside the grid is shown with LevelType 5 and its own effect once index
        // reaches 7.
        Transform tf = guanKa.transform.GetChild(10).GetChild(2);
        if (index >= 7)
        {
     
            tf.gameObject.SetActive(true);
            GuanKaMessage gkm = tf.GetComponent<GuanKaMessage>();
            gkm.LevelType = 5;


            // Parenting the effect to the cell makes it move and hide with the cell.
            guankatexiao = (GameObject)Object.Instantiate(Resources.Load("guankatexiao1"));
            guankatexiao.transform.position = tf.transform.position;
            guankatexiao.transform.parent = (tf);
          
        }
        else
        {
            tf.gameObject.SetActive(false);
        }


        for (int row = 0; row < 10; row++)
        {
            for (int column = 0; column < 5; column++)
            {
                // Row-major order: row 2, column 3 gives cell 13, labelled level 14.
                int cell = row * 5 + column;
                // xe needs at least 50 children; past its end the list returns null, and reading
                // eLevel.ChildNodes then throws.
                XmlElement eLevel = (XmlElement)(xe.ChildNodes[cell]);
                tf = guanKa.transform.GetChild(row).GetChild(column).GetChild(2);
                gkm[cell] = tf.gameObject.GetComponent<GuanKaMessage>();
                // With index 3, child 2 shows on cells 0 to 2 and hides from cell 3 on.
                if (cell >= index)
                {
                    tf.gameObject.SetActive(false);
                }
                else
                {
                    tf.gameObject.SetActive(true);
                }
                // Cell index - 1 is the newest unlocked cell; index 0 matches no cell, so the
                // camera stays put and no effect is made.
                if (cell == index - 1)
                {

                    // The camera y is clamped between the y of row 0 cell 3 and row 9 cell 1, so
                    // it stays within the grid's ends.
                    float cameraY = tf.position.y;
                    if(cameraY<guanKa.transform.GetChild(0).GetChild(3).position.y)
                    {
                        cameraY= guanKa.transform.GetChild(0).GetChild(3).position.y;
                    }
                    if(cameraY > guanKa.transform.GetChild(9).GetChild(1).position.y)
                    {
                        cameraY=guanKa.transform.GetChild(9).GetChild(1).position.y;
                    }

                    // Only y follows the newest cell; x and z are fixed.
                    ViewCamera.transform.position = new Vector3(510,cameraY,0);


                    guankatexiao = (GameObject)Object.Instantiate(Resources.Load("guankatexiao"));

                    guankatexiao.transform.position = tf.transform.position;
                    guankatexiao.transform.parent=(tf);
            

                }
                tf = guanKa.transform.GetChild(row).GetChild(column).GetChild(0);
                // Child 0 shows the 1-based level number.
                tf.gameObject.GetComponent<UILabel>().text = (cell + 1).ToString();
                //获取模式
                tf = guanKa.transform.GetChild(row).GetChild(column).GetChild(1);
                moshi[cell] = tf.gameObject.GetComponent<UISprite>();

                // The first child of the saved level is its star count; children 3 to 5 are the
                // star sprites, shown when stars >= starChild - 2, so 2 stars shows children 3 and 4.
                int stars = int.Parse((eLevel.ChildNodes[0]).InnerText);
                gkm[cell].LevelXingXing = stars;

                for (int starChild = 3; starChild < 6; starChild++)
                {

                    tf = guanKa.transform.GetChild(row).GetChild(column).GetChild(starChild);
                    if (stars >= starChild - 2)
                        tf.gameObject.SetActive(true);
                    else
                    {
                        tf.gameObject.SetActive(false);
                    }
                }

                // The static level data is read by the same cell index, so it also needs at least
                // 50 entries.
                LoadLevelXML(nodeLevel, cell);
                
            }

        }

    }
    /// <summary>
    /// Fills gkm[guanNember] and places moshi[guanNember] from the level entry at that index. The
    /// entry's first child is the mode element: its attribute gives LevelType, and its children 0
    /// to 15 are read by position.
    /// </summary>
    public virtual void LoadLevelXML(XmlNodeList nodeLevel,int guanNember)
    {
        //获取第guanNember关卡信息
        XmlElement xmleLevel = (XmlElement)(nodeLevel[guanNember]);
        gkm[guanNember].LevelNember= guanNember + 1;
        //获取模式
        XmlElement xmleMoshi = (XmlElement)(xmleLevel.ChildNodes[0]);
        gkm[guanNember].LevelType = int.Parse(xmleMoshi.GetAttribute("类型"));
        // The sprite name is built from the type, so type 2 uses sprite moshi2.
        moshi[guanNember].spriteName = "moshi"+ gkm[guanNember].LevelType;

        // Each listed mode gets its own icon offset; any other type keeps the prefab's position.
        switch (gkm[guanNember].LevelType)
        {
            case LevelWindowType.COLLECTLEVEL:
                moshi[guanNember].transform.localPosition = new Vector3(-28, 54, 0);
                break;
            case LevelWindowType.BATTLELEVEL:
                moshi[guanNember].transform.localPosition = new Vector3(0, 44, 0);
                break;
            case LevelWindowType.MOTHERLEVELSTATE:
                moshi[guanNember].transform.localPosition = new Vector3(8, 51, 0);
                break;
            case LevelWindowType.GIANTRUBBERDUCKLEVELSTATE:
                moshi[guanNember].transform.localPosition = new Vector3(0, 49, 0);
                break;
        }
        //获取收集物品类型
        XmlElement xmleField = (XmlElement)(xmleMoshi.ChildNodes[0]);
        // Fields are read strictly by position, so inserting or reordering a child in the level
        // data shifts every field after it.
        gkm[guanNember].CollectionType=xmleField.InnerText;
        //获取收集物数量
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[1]);
        gkm[guanNember].CollectionNumber = int.Parse(xmleField.InnerText);

        //获取怪兽基础攻击ID
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[2]);
        gkm[guanNember].MonstersATKID= xmleField.InnerText;
        //获取怪兽数量
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[3]);
        gkm[guanNember].MonstersNumber = int.Parse(xmleField.InnerText);
        //获取怪兽0
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[4]);
        // Slots 0 to 3 are written, so MonsterID and MonsterHP need at least four entries each.
        gkm[guanNember].MonsterID[0]= xmleField.InnerText;
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[5]);
        gkm[guanNember].MonsterHP[0] = int.Parse(xmleField.InnerText);
        //获取怪兽1
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[6]);
        gkm[guanNember].MonsterID[1] = xmleField.InnerText;
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[7]);
        gkm[guanNember].MonsterHP[1] = int.Parse(xmleField.InnerText);
        //获取怪兽2
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[8]);
        gkm[guanNember].MonsterID[2] = xmleField.InnerText;
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[9]);
        gkm[guanNember].MonsterHP[2] = int.Parse(xmleField.InnerText);
        //获取怪兽3
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[10]);
        gkm[guanNember].MonsterID[3] = xmleField.InnerText;
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[11]);
        gkm[guanNember].MonsterHP[3] = int.Parse(xmleField.InnerText);

        //获取月目怪兽数量
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[12]);
        gkm[guanNember].YueMuNumber = int.Parse(xmleField.InnerText);
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[13]);
        gkm[guanNember].YueMuHP = int.Parse(xmleField.InnerText);
        //获取boss数量
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[14]);
        gkm[guanNember].BossNumber= int.Parse(xmleField.InnerText);
        xmleField = (XmlElement)(xmleMoshi.ChildNodes[15]);
        gkm[guanNember].BossHP = int.Parse(xmleField.InnerText);


            

    }


}
