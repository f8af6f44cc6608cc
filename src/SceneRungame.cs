/*
 * Scrolls three map chunks toward the player, counts the distance run, and drives the play-status
 * changes that depend on it. Start fills the three slots at local z 0, 100 and 200. Each Update
 * moves them by -RunSpeed per second, adds the same amount to Fraction and calls StateSwitch. Once
 * slot 0 passes z -50, Update destroys that chunk, shifts the others down and loads a new chunk
 * into slot 2. SceneLoadMessageSet picks chunk and layout paths and index ranges from
 * PL.GamePlayStatus, and it must be rerun after every status change so later chunks, obstacles and
 * monsters come from the matching set.
 */
using UnityEngine;
using System.Xml;

public class SceneRungame : MonoBehaviour
{
    public PlayerProperties ppts; //玩家属性脚本
    /// <summary>
    /// Start always allocates three slots; slot 0 is the nearest chunk and the first to be
    /// recycled.
    /// </summary>
    public GameObject[] SceneRunObject; //滚动地图数组
    public GameObject BossObject; //BOSS预制体
    public GameObject DaHuangYaObject; //小黄鸭实例对象

    public UILabel Meter; //总距离UI条显示
    public UILabel JinbiLabel; //获取的总金币数量
    public int JinbiNember; //游戏过程中收集到的金币数量
    public Player PL; //玩家脚本

    public bool guoguan; //是否在通关状态
    public bool DaHuangYaKey; //小黄鸭出现开关 （废弃）
    public bool KaiShiJiaGuai;//开始加载怪物开关
    /// <summary>
    /// Incremented on each recycle while guoguan is true; at 2, Update runs the victory sequence.
    /// </summary>
    public int guoguanKey;//通关地图计数
    /// <summary>
    /// Distance at which the current Parkour transition began; the next status change waits until
    /// 250 more has been run.
    /// </summary>
    public int guoduJuLi;//转换过渡距离控制
    public string[] MonstersID;//怪物ID
    public float RunSpeedKey;//跑酷状态下滚动速度加速Key
    public float RunSpeed;//滚动速度
    public float LoadMonstersTime;//怪物加载时间
    public float Fraction;//距离值
    public float DaHuangYaTime;
    public string LoadScenePath;//加载地图的路径
    public string LoadMonstersPath;//加载怪物的路径
    public int LoadSceneSmall;//加载地图编号的起始数
    /// <summary>
    /// Used as the exclusive upper bound of an int Random.Range, so 1 and 12 pick chunk numbers 1
    /// to 11.
    /// </summary>
    public int LoadSceneGreat;//加载地图编号的最大数
    public int LoadMonstersSmall;//加载怪物编号的起始数
    public int LoadMonstersGreat;//加载怪物编号的最大数
    public int ShaGuaiNember;//开始掉落的物体本体

    public GameObject ReqiqiuGold;//热气球状态下的掉落物体父类

    void Start()
    {
        // Needs an object named PlayerProperties in the scene; PL must already be assigned, since
        // SceneLoadMessageSet and the loop below read it.
        ppts = GameObject.Find("PlayerProperties").GetComponent<PlayerProperties>();
        //调用玩家属性脚本中储存的怪物ID
        MonstersID = ppts.MonsterID;
        LoadMonstersTime = 2;
        Fraction = 0;
        // Must run before any chunk is loaded, because it sets LoadScenePath and the index ranges
        // used below.
        SceneLoadMessageSet();
        SceneRunObject = new GameObject[3];
        JinbiNember = 0;

        if (ppts.LevelType == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE)//临时修改，不关闭地图地块车流等
        {
            // Chunk "0" always opens the run; this level type ends its three-slot start with chunk
            // "-1", the same chunk guoguanKuai puts in place.
            SceneRunObject[0] = (GameObject)Instantiate(Resources.Load(LoadScenePath + 0));
            SceneRunObject[0].transform.parent = transform;
            SceneRunObject[0].transform.localPosition = new Vector3(0, 0, 0);

            SceneRunObject[1] = (GameObject)Instantiate(Resources.Load(LoadScenePath + Random.Range(LoadSceneSmall, LoadSceneGreat)));
            SceneRunObject[1].transform.parent = transform;
            SceneRunObject[1].transform.localPosition = new Vector3(0, 0, 100);

            SceneRunObject[2] = (GameObject)Instantiate(Resources.Load(LoadScenePath + -1));
            SceneRunObject[2].transform.parent = transform;
            SceneRunObject[2].transform.localPosition = new Vector3(0, 0, 200);
        }
        else//关闭地图地块车流等
        {
            for (int i = 0; i < SceneRunObject.Length; i++)
            {
                if (i == 0)
                {
                    SceneRunObject[i] = (GameObject)Instantiate(Resources.Load(LoadScenePath + 0));
                    SceneRunObject[i].transform.parent = transform;
                    SceneRunObject[i].transform.localPosition = new Vector3(0, 0, (i) * 100);
                }
                else
                {
                    SceneRunObject[i] = (GameObject)Instantiate(Resources.Load(LoadScenePath + Random.Range(LoadSceneSmall, LoadSceneGreat)));
                    SceneRunObject[i].transform.parent = transform;
                    SceneRunObject[i].transform.localPosition = new Vector3(0, 0, (i) * 100);
                }
                // Only slots 1 and 2 get obstacles at start; Kaishi false offsets them by
                // index*100, which matches their local z of 100 and 200.
                if (PL.GamePlayStatus == PlayStatus.Parkour && i > 0)
                {
                    LoadObstacle(i, false);
                }
            }
        }

        // The scroll starts still; other code must set RunSpeed, and the level-type-5 ramp in
        // Update only rewrites it once it is nonzero.
        RunSpeed = 0;
    }

    private void SetMonstersSmall()
    {
        // One step per 500 distance, capped at 35; for example Fraction 1200 gives step 2, so
        // level type 5 draws layouts 3 to 7 (the upper bound 8 is exclusive).
        int fractionStep = (int)Fraction / 500;
        if (fractionStep >= 35)
        {
            fractionStep = 35;
        }
        if (ppts.LevelType == 5)
        {
            LoadMonstersSmall = 1 + fractionStep;
            LoadMonstersGreat = 6 + fractionStep;
        }
        else
        {
            if (ppts.LevelNumber <= 35)
            {
                LoadMonstersSmall = 0 + ppts.LevelNumber;
                LoadMonstersGreat = 6 + ppts.LevelNumber;
            }
            else
            {
                // Past level 35 the range stays fixed at layouts 34 to 40.
                LoadMonstersSmall = 34;
                LoadMonstersGreat = 41;
            }
        }
    }
    ///<summary>
    ///对多个地图加载内容赋值
    ///</summary>
    public void SceneLoadMessageSet()
    {
        // The town chunks with XML obstacle layouts serve Parkour, Boss and both Boss transitions;
        // the fighting statuses use the XL_B_ chunks and the Monsters/ folder. FightingToParkour
        // draws only town chunk 1. Unlisted statuses keep the previous values.
        switch (PL.GamePlayStatus)
        {
            case PlayStatus.Parkour:
                LoadSceneSmall = 1;
                LoadSceneGreat = 12;
                LoadScenePath = "ResourcesPrefab/XL_Town_";//地图预制体加载路径
                SetMonstersSmall();
                LoadMonstersPath = "ObstaclePrefabXml/Run_0";//怪物预制体加载路径
                break;
            case PlayStatus.ParkourToFighting:
                LoadSceneSmall = 1;
                LoadSceneGreat = 13;
                LoadScenePath = "ResourcesPrefab/XL_B_";
                LoadMonstersPath = "Monsters/";
                break;
            case PlayStatus.Boss:
                LoadSceneSmall = 1;
                LoadSceneGreat = 12;
                LoadScenePath = "ResourcesPrefab/XL_Town_";
                SetMonstersSmall();
                LoadMonstersPath = "ObstaclePrefabXml/Run_0";
                break;
            case PlayStatus.ParkourToBoss:
                LoadSceneSmall = 1;
                LoadSceneGreat = 12;
                LoadScenePath = "ResourcesPrefab/XL_Town_";
                SetMonstersSmall();
                LoadMonstersPath = "ObstaclePrefabXml/Run_0";
                break;
            case PlayStatus.BossToParkour:
                LoadSceneSmall = 1;
                LoadSceneGreat = 12;
                LoadScenePath = "ResourcesPrefab/XL_Town_";
                SetMonstersSmall();
                LoadMonstersPath = "ObstaclePrefabXml/Run_0";
                break;
            case PlayStatus.Fighting:
                LoadSceneSmall = 1;
                LoadSceneGreat = 13;
                LoadScenePath = "ResourcesPrefab/XL_B_";
                LoadMonstersPath = "Monsters/";
                break;
            case PlayStatus.FightingToParkour:
                LoadSceneSmall = 1;
                LoadSceneGreat = 2;
                LoadScenePath = "ResourcesPrefab/XL_Town_";
                LoadMonstersPath = "Monsters/";
                break;
            default:
                break;
        }
    }
    void Update()
    {
        //关卡状态下滚动速度根据总距离值而增加

        if (ppts.LevelType == 5)
        {
            // For example Fraction 4000 gives 21 + 5 = 26; the cap of 30 is reached at Fraction
            // 7200.
            RunSpeedKey = 21 + (Fraction / 800);
            if (RunSpeedKey >= 30)
            {
                RunSpeedKey = 30;
            }
            if (!PL.Accelerate)
            {
                // A stopped scroll stays stopped, and the ramp is skipped while the player
                // accelerates.
                if (RunSpeed != 0)
                {
                    RunSpeed = RunSpeedKey;
                }
            }
            SetMonstersSmall();
        }
        //判断是否为关卡状态
        if ((ppts.LevelType == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE))
        {
            // A duck spawns after 5 seconds of accumulated time while none exists, the level is
            // not cleared and monster loading is on; once the duck is destroyed, the Unity null
            // check lets the timer start again.
            if ((DaHuangYaObject == null) && (!guoguan) && KaiShiJiaGuai)
            {
                DaHuangYaTime += Time.deltaTime;
                if (DaHuangYaTime > 5)
                {
                    DaHuangYaTime = 0;
                    DaHuangYaObject = (GameObject)Instantiate(Resources.Load(LoadMonstersPath + "YaZi"));
                    DaHuangYaObject.transform.position = new Vector3(0, 0.5F, Random.Range(55, 70));
                    Monsters mo = DaHuangYaObject.GetComponent<Monsters>();
                    mo.PlayerObject = PL.gameObject;
                    mo.HP = ppts.BossHP;
                }
            }
        }
        //通关后场景滚动停止并设置显示过关窗体
        if (guoguanKey >= 2)
        {
            // After two recycles past the clear, the victory runs once slot 0 slips below z 0.
            // Snapping it back to 0 and zeroing RunSpeed keeps this block from firing again.
            if (SceneRunObject[0].transform.localPosition.z < 0)
            {
                GameObject.Find("MenuMessage").GetComponent<PlayMenuMessage>().guoGuanBollKey();
                PL.Amt.Play("shengli");
                SceneRunObject[0].transform.localPosition = new Vector3(0, 0, 0);
				RunSpeed = 0;
                Instantiate(Resources.Load("Audio/Winner"));
            }
        }

        //场景滚动
        for (int i = 0; i < SceneRunObject.Length; i++)
        {
            SceneRunObject[i].transform.localPosition += new Vector3(0, 0, -RunSpeed * Time.deltaTime);
        }
        //计算总距离条
        Fraction += RunSpeed * Time.deltaTime;
        Meter.text = (int)Fraction + "m";
        //状态切换
        StateSwitch((int)Fraction);

        //删除过去场景，位移两个场景
        if (SceneRunObject[0].transform.localPosition.z <= -50)
        {
            Destroy(SceneRunObject[0]);
            SceneRunObject[0] = SceneRunObject[1];
            SceneRunObject[1] = SceneRunObject[2];
            if (guoguan == true)
            {
                guoguanKey++;

            }
            SceneRunObject[2] = (GameObject)Instantiate(Resources.Load(LoadScenePath + Random.Range(LoadSceneSmall, LoadSceneGreat)));
            SceneRunObject[2].transform.parent = transform;
            SceneRunObject[2].transform.localPosition = new Vector3(0, 0, 250);
            if (PL.GamePlayStatus == PlayStatus.Parkour)
            {
                // Kaishi true adds 50 to index*100, giving 250, the z that slot 2 holds after the
                // re-seat.
                LoadObstacle(2, true);
            }


            //位移两个场景
            for (int i = 0; i < SceneRunObject.Length; i++)
            {
                SceneRunObject[i].transform.localPosition = new Vector3(0, 0, 50 + i * 100);
            }
        }
        //怪物加载
        if (PL.GamePlayStatus == PlayStatus.Fighting)
        {
            LoadMonster();
        }
    }
    //掉落方法
    public void h_reqiqiu(int h_Y)
    {
        // Each call makes a new empty parent at the origin and overwrites the previous reference.
        // It lays out 40 rows of 4 coins, 160 in all.
        ReqiqiuGold = new GameObject(); ReqiqiuGold.transform.position = new Vector3(0, 0, 0);
        for (int i = 0; i < 40; i++)
        {
            // The int Random.Range gives -1, 0 or 1, so each row sits in lane x -3, 0 or 3.
            float h_x = Random.Range(-1, 2) * 3;

            for (int J = 0; J < 4; J++)
            {
                GameObject T_JB = (GameObject)Instantiate(Resources.Load("ObstaclePrefab/Gold"));
                T_JB.transform.parent = ReqiqiuGold.transform;
                // z advances 5.3 per slot, and each row of four skips one slot; for example i=1,
                // J=2 gives 7*5.3 = 37.1.
                T_JB.transform.localPosition = new Vector3(h_x, h_Y, (i * 5 + J) * 5.3f);
                T_JB.GetComponent<Jinbi>().xiaoshi = -10;
            }
        }
    }

    /// <summary>
    /// Replaces the queued slot-2 chunk with chunk "-1" at the same position and puts the "guoguan"
    /// prefab on it; guoguan itself is not set here.
    /// </summary>
    public void guoguanKuai()//通关
    {
        //替换掉空地图
        GameObject FuKuai = (GameObject)Instantiate(Resources.Load(LoadScenePath + -1));
        FuKuai.transform.parent = transform;
        FuKuai.transform.localPosition = SceneRunObject[2].transform.localPosition;
        Destroy(SceneRunObject[2]);
        SceneRunObject[2] = FuKuai;
        //通关汽车
        GameObject TongGuanChe = (GameObject)Instantiate(Resources.Load("guoguan"));
        TongGuanChe.transform.parent = FuKuai.transform;
        TongGuanChe.transform.localPosition = new Vector3(0, 0.1F, 7.95F);
        //结束冲刺
        PL.JieShuChongCi();
    }

    public void GuoduKuai()
    {
        // Swaps a fixed transition chunk into slot 2; StateSwitch calls this when Parkour turns
        // into ParkourToFighting.
        GameObject FuKuai = (GameObject)Instantiate(Resources.Load("ResourcesPrefab/XL_Sence_Suidao"));
        FuKuai.transform.parent = transform;
        FuKuai.transform.localPosition = SceneRunObject[2].transform.localPosition;
        Destroy(SceneRunObject[2]);
        SceneRunObject[2] = FuKuai;
    }
    //热气球状态决定下一个状态
    public void ReqiqiuSetPlayStatus()
    {
        // Only the two statuses that lead out of Parkour fall back to Parkour, with the load
        // settings refreshed; all other statuses are left as they are.
        switch (PL.GamePlayStatus)
        {
            case PlayStatus.Parkour:
                break;
            case PlayStatus.Fighting:
                break;
            case PlayStatus.Boss:
                break;
            case PlayStatus.ParkourToFighting:
                PL.GamePlayStatus = PlayStatus.Parkour;
                SceneLoadMessageSet();
                break;
            case PlayStatus.ParkourToBoss:
                PL.GamePlayStatus = PlayStatus.Parkour;
                SceneLoadMessageSet();
                break;
            case PlayStatus.BossToParkour:
                break;
            case PlayStatus.FightingToParkour:

                break;
            default:
                break;
        }
    }
    ///<summary>
    ///状态切换
    ///</summary>
    private void StateSwitch(int mi)
    {
        // Changes happen only outside COLLECTLEVEL, from distance 300 on, and not while PL.reqiqiu
        // is set.
        if (ppts.LevelType != LevelWindowType.COLLECTLEVEL && mi >= 300 && !PL.reqiqiu)
        {
            switch (PL.GamePlayStatus)
            {
                case PlayStatus.Parkour://跑酷状态下进行一次过渡状态
                    if (ppts.LevelType == LevelWindowType.MOTHERLEVELSTATE)
                    {
                        PL.GamePlayStatus = PlayStatus.ParkourToBoss;
                        SceneLoadMessageSet();
                    }
                    if (ppts.LevelType == LevelWindowType.BATTLELEVEL)
                    {
                        PL.GamePlayStatus = PlayStatus.ParkourToFighting;
                        GuoduKuai();
                        PL.pmm.HuanTianKong();
                        SceneLoadMessageSet();
                    }
                    // Set for every level type, so a level that stays in Parkour moves this mark
                    // forward every frame.
                    guoduJuLi = mi;
                    break;
                case PlayStatus.Boss://Boss状态下跑酷状态
                    break;
                case PlayStatus.ParkourToBoss://从跑酷到Boss
                    // For example a transition entered at 300 brings the boss in at 550. The boss
                    // starts off-screen at x -100 and tweens to x 0 over 1.5 seconds.
                    if (mi >= guoduJuLi + 250)
                    {
                        BossObject = (GameObject)Instantiate(Resources.Load("Boss/boss"));
                        BossObject.transform.position = new Vector3(-100, 18F, 85.4F);//init
                        BossObject.transform.localScale = new Vector3(0.7F, 0.7F, 0.7F);
                        iTween.MoveTo(BossObject, iTween.Hash("x", 0, "time", 1.5f, "easetype", iTween.EaseType.easeOutBack));
                        PL.GamePlayStatus = PlayStatus.Boss;
                        SceneLoadMessageSet();
                        // Invoke calls the method by its name string, so renaming XinShouTiShi
                        // stops the hint without a compile error.
                        Invoke("XinShouTiShi", 0.5F);
					}
                    break;
                case PlayStatus.ParkourToFighting://从跑酷到战斗
                    if (mi >= guoduJuLi + 250)
                    {
                        PL.GamePlayStatus = PlayStatus.Fighting;
                        SceneLoadMessageSet();
                        PL.pmm.DaoJuQieHuan();
                        Invoke("XinShouTiShi", 0.5F);
                    }
                    break;
                case PlayStatus.FightingToParkour:

                    break;
                case PlayStatus.Fighting:
                    break;
                default:
                    break;
            }
        }
        else
        {

        }
    }
    //新手提示
    private void XinShouTiShi()
    {
        // Sends the guide-open event together with the current level type.
        Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_LEVEL, PlayerProperties.ppts.LevelType));
    }
    ///<summary>
    ///加载障碍随机
    ///</summary>
    private void LoadObstacle(int index, bool Kaishi)
    {
        // No new obstacles appear once the level is cleared.
        if (guoguan)
        {
            return;
        }
        // Loads one text layout, chosen from the exclusive range [LoadMonstersSmall,
        // LoadMonstersGreat). It must have a root map element whose children each carry a name
        // attribute and X, Y, Z child elements.
        string layoutXml = Resources.Load(LoadMonstersPath + Random.Range(LoadMonstersSmall, LoadMonstersGreat)).ToString();
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(layoutXml);
        XmlNodeList maps = xml.SelectSingleNode("map").ChildNodes;


        foreach (XmlElement item in maps)
        {
            // Any exception from one element, such as a missing prefab or a bad number, is
            // swallowed, and the loop goes on to the next element.
            try
            {
                if (item.GetAttribute("name") == "Props")
                {
                    // Range(0,100) yields 0 to 99, so a Props point is filled half the time.
                    if (Random.Range(0, 100) >= 50)
                    {
                        GetsuijiData(item, index, "Props", Kaishi);
                    }
                }
                else if (item.GetAttribute("name") == "ShouJi")
                {
                    // A ShouJi point spawns 40% of the time, and only in COLLECTLEVEL, using the
                    // prefab named by ppts.CollectionType.
                    if (Random.Range(0, 100) >= 60)
                    {
						if (ppts.LevelType == LevelWindowType.COLLECTLEVEL)
						{
							
							GameObject collection = (GameObject)Instantiate(Resources.Load("ObstaclePrefab/" + ppts.CollectionType));
							Vector3 vet = Vector3.zero;
							foreach (XmlElement item2 in item.ChildNodes)
							{
								if (item2.Name == "X")
								{
									vet.x = float.Parse(item2.InnerText);
								}
								if (item2.Name == "Y")
								{
									vet.y = float.Parse(item2.InnerText);
								}
								if (item2.Name == "Z")
								{
									vet.z = float.Parse(item2.InnerText);
								}
							}
							if (Kaishi)
							{
								collection.transform.position = vet + new Vector3(0, 0, index * 100 + 50);
							}
							else
							{
								collection.transform.position = vet + new Vector3(0, 0, index * 100);
							}
							collection.transform.parent = SceneRunObject[index].transform;
							collection.name = ppts.CollectionType;
						}
                    }
                }
                else
                {
						// Any other element spawns the ObstaclePrefab named by its name attribute.
						GetmapData(item, index, item.GetAttribute("name"), Kaishi);
                }
            }
            catch (System.Exception)
            {
            }

        }
    }
    //随机最底层障碍
    private void GetsuijiData(XmlElement _map, int index, string daojuName, bool Kaishi)
    {
        // The int range gives 0 to 5 with equal chance. In level type 5, case 5 yields a balloon;
        // elsewhere it yields gold, which makes gold 2 in 6.
        switch (Random.Range(0, 6))
        {
            case 0:
                GetmapData(_map, index, "Props_Money_Glod", Kaishi);
                break;
            case 1:
                GetmapData(_map, index, "Props_Skill_Speed", Kaishi);
                break;
            case 2:
                GetmapData(_map, index, "Props_Skill_Integral", Kaishi);
                break;
            case 3:
                GetmapData(_map, index, "Props_Skill_Magnet", Kaishi);
                break;
            case 4:
                GetmapData(_map, index, "Props_Skill_Shield", Kaishi);
                break;
            case 5:
                if (ppts.LevelType == 5)
                {
                    GetmapData(_map, index, "Props_Skill_Balloon", Kaishi);
                }
                else
                {
                    GetmapData(_map, index, "Props_Money_Glod", Kaishi);
                }
                break;
            case 6: 
                break;
            default:
                break;
        }
        

    }
    //加载底层障碍
    private void GetmapData(XmlElement _map, int index, string daojuName, bool Kaishi)
    {
        GameObject obstacle = (GameObject)Instantiate(Resources.Load("ObstaclePrefab/" + daojuName));
        Vector3 vet = Vector3.zero;
        // A coordinate element that is absent leaves that axis at 0.
        foreach (XmlElement item2 in _map.ChildNodes)
        {
            if (item2.Name == "X")
            {
                vet.x = float.Parse(item2.InnerText);
            }
            if (item2.Name == "Y")
            {
                vet.y = float.Parse(item2.InnerText);
            }
            if (item2.Name == "Z")
            {
                vet.z = float.Parse(item2.InnerText);
            }
        }
        if (Kaishi)
        {
            obstacle.transform.position = vet + new Vector3(0, 0, index * 100 + 50);
        }
        else
        {
            obstacle.transform.position = vet + new Vector3(0, 0, index * 100);
        }
        // The world position is set before parenting, so the object keeps that spot and then
        // scrolls with its chunk.
        obstacle.transform.parent = SceneRunObject[index].transform;

        obstacle.name = daojuName;
    }

    ///<summary>
    ///加载怪物
    ///</summary>
    private void LoadMonster()
    {
        if (guoguan)
        {
            return;
        }
        if (!KaiShiJiaGuai)
        {
            return;
        }
        // This runs once per frame while Fighting; the countdown starts at the 2 seconds set in
        // Start.
        LoadMonstersTime -= Time.deltaTime;

        if (LoadMonstersTime <= 0)
        {
            // Spawns 1 to 3 monsters; i - 1 puts them in lanes -1, 0 and 1.
            int monsterCount = Random.Range(1, 4);

            for (int i = 0; i < monsterCount; i++)
            {
                int index = Random.Range(0, MonstersID.Length);
                // Entries of "0" mark empty slots; the reroll repeats until it lands on a real ID.
                while (MonstersID[index]=="0")
                {
                    index = Random.Range(0, MonstersID.Length);
                }
                if (MonstersID[index] != "0")
                {
					// A RagingBird in the middle lane comes as a Niao in this wave only.
					string monsterID = MonstersID[index];
					if (monsterID == "RagingBird" && i - 1 == 0)
                        {
							monsterID = "Niao";
                        }
					GameObject monster = (GameObject)Instantiate(Resources.Load(LoadMonstersPath + monsterID));
                    if (monsterID == "Niao" || monsterID == "BombBird" || monsterID == "RagingBird")
                     {
                         // Birds fly at height 4.5, with x of -5.2, 0 or 5.2 and z from 40 to 49;
                         // ground monsters use x of -3.2, 0 or 3.2 and z from 55 to 69.
                         monster.transform.position = new Vector3((i - 1) * 5.2f, 4.5F, Random.Range(40, 50));
                    }
                    else
                     {
                         monster.transform.position = new Vector3((i - 1) * 3.2f, 0.5F, Random.Range(55, 70));
                    }
                    Monsters mo = monster.GetComponent<Monsters>();
                    monster.name = monsterID;
                    mo.PlayerObject = PL.gameObject;
                    // HP comes from the same index as the ID, so MonsterHP must parallel
                    // MonstersID; a swapped Niao keeps the RagingBird's HP.
                    mo.HP = ppts.MonsterHP[index];
                }
            }
            // The float range makes the next wave 2 to 3 seconds later.
            LoadMonstersTime = Random.Range(2f, 3f);
        }
    }

    public void CreateTreasure(GameObject player)
    {
        Debug.Log("开启宝箱！！！！！！");
        GameObject FlyingPigObject = (GameObject)Instantiate(Resources.Load("Monsters/FlyingPig"));
        FlyingPigObject.transform.position = new Vector3(0, 4.5f, 100);
        Monsters FlyingPigMonsters = FlyingPigObject.GetComponent<Monsters>();
        // The target is found by the object name Player, not taken from PL or the argument.
        FlyingPigMonsters.PlayerObject = GameObject.Find("Player");
    }

    
}
