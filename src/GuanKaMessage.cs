/*
 * Holds one level button's data, which GuanKaRun.LoadLevelXML fills in. GuankaButton passes the
 * clicked button to MenuMessage on the object named menuMessage, which must exist or the call
 * throws.
 */
using UnityEngine;

public class GuanKaMessage : MonoBehaviour {

    public int LevelNember;
    public int LevelType;
    public int LevelXingXing;

    public string CollectionType;
    public int CollectionNumber;

    public string MonstersATKID;
    public int MonstersNumber;

    public string[] MonsterID = new string[4];
    public int[] MonsterHP = new int[4];
    
    //岳母杀死数 和岳母HP
    public int YueMuNumber;
    public int YueMuHP;
    public int BossNumber;
    public int BossHP;

    public void GuankaButton(GameObject button)
    {
        GameObject.Find("menuMessage").GetComponent<MenuMessage>().GuanKaXuanZheMessage(button);
    }

}
