/*
 * Drives the player's hero through a three-lane run and through touch-to-attack fights. It reads
 * touch or keyboard input, moves the transform, and runs timed power-ups. Awake and Start read the
 * shared PlayerProperties component to set the level goal, health and item-count labels, then
 * spawn the hero model and any bride. Each Update steers between lanes, applies a jump velocity
 * against gravity and clamps to the ground height from the dimian component. It also counts down
 * the timers that end the speed, magnet, shield, double-gold, double-attack and revive effects.
 * Trigger contacts and the item buttons start those effects, DotHeroHp takes damage and starts the
 * game-over path, and SceneRungame's RunSpeed is doubled, restored or zeroed from here.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    public Animator Amt;                                    //动画组件
    public GameObject HeroObject;                           //角色对象
    public GameObject CameraObject;                         //游戏镜头

    /// <summary>
    /// Looked up by name in Awake. It supplies the level type, health, item counts, weapon and
    /// bride settings, and the purchase dialog that the item buttons open.
    /// </summary>
    public PlayerProperties ppts;                           //属性组件

    public PlayMenuMessage pmm;                             //游戏进行的Message组件

    /// <summary>
    /// Supplies RunPositionY, the ground height that Update clamps to and that the landing test and
    /// shadow use.
    /// </summary>
    public dimian dm;                                       //地面组件

    
    public float PlayerLongitudinal;                        //跑的纵轴

    public float BackRunTime;                               //停顿时间
    public bool FloorKey;                                   //地板Key  用于控制地板跳的开关
    /// <summary>
    /// Recomputed every Update as "y is within 0.1 of the ground height". GoJump only starts a jump
    /// while this is true, so a jump cannot begin in mid-air.
    /// </summary>
    public bool LuoDi;                                      //是否落地
    public bool BackRunKey;                                 //本次停顿不结束
    /// <summary>
    /// Shared run-scene state. guoguan and KaiShiJiaGuai act as gates here, and RunSpeed is written
    /// from RunSpeedKey: doubled for sprints and the balloon, restored afterwards, and zeroed on
    /// death.
    /// </summary>
    public SceneRungame Srg;                                //场景跑酷组件
    public HitFace Hitface;
    public bool  moveBoolkey;                               //第一次移动标志


    public GameObject MyTrailRenderer;                      //轨迹预设
    public Camera menuCamera;                               //游戏摄像机

    /// <summary>
    /// Health icons. Start, FuHuo and DotHeroHp hide the first five and then show the first HP of
    /// them, so HP has to stay within the array's length.
    /// </summary>
    public GameObject[] HPObject;                           //新版血量

    //移动
    public float MoveSpeed;                                 //转弯速度
    public float MoveTad;                                   //移动计数

    //跳起
    public float moveXkey;                                   //过度帧数
    /// <summary>
    /// Vertical velocity in units per second, positive upward. Update adds GoJumpY times deltaTime
    /// to y, then lowers GoJumpY by 35 per second.
    /// </summary>
    public float GoJumpY;                                   //跳起的Y轴
    /// <summary>
    /// Lane target read by Update: TrackLeft pulls x toward 3, TrackCenter toward 0 and TrackRight
    /// toward -3.
    /// </summary>
    public RunTrack PlayerRunTrack;                         //玩家当前赛道


    //滑行
    public RunStatus PlayerRunStatus;


    /// <summary>
    /// Selects which Update blocks run. The parkour-type states run swipe steering and gravity,
    /// while Fighting and FightingToParkour run touch attacks with the player held at a fixed spot.
    /// </summary>
    public PlayStatus GamePlayStatus;                       //游戏状态

    
    /// <summary>
    /// Reused by OpAttack for both of its raycasts; the values are overwritten on every call.
    /// </summary>
    Ray ray ;                                               //射线组件
    RaycastHit hit;                                         //射线碰撞信息



    /// <summary>
    /// Revive ring. FuHuo creates it only when absent and Update destroys it when the revive window
    /// ends, so Unity's null comparison lets the next revive create it again.
    /// </summary>
    GameObject Fuhuo;                                     //复活特效


    //技能道具启用开关
    public GameObject benpao;                             //加速道具
    public GameObject citie;                              //磁铁道具
    public GameObject hudun;                              //护盾
    public GameObject reqiqiuObject;


    /// <summary>
    /// Current health. At zero or below, DotHeroHp ignores further hits and Update forces the
    /// player onto the ground every frame.
    /// </summary>
    public int HP;                                       //英雄血量
    public int ATKMonsters;                              //消灭怪

    public int GuoGuanMonsters;                        //指定怪物经验
    public int GuoGuanTiaoJian;                        //冒险过关经验

    /// <summary>
    /// Set to 3 in Start and lowered by the same damage as HP in DotHeroHp.
    /// </summary>
    public int xingxing;                                  //接收伤害，减少10%伤害


    public bool DOTHP;                                   //怪物碰撞英雄入胜藤锷    
    public bool Accelerate;                              //加速道具开关
    public bool ShanSuo;                                 //复活扇锁开关
    public bool Chitie;                                  //磁铁开关
    public bool hudunBool;
    public bool ShuangJinBiBool;
    public bool reqiqiu;



    /// <summary>
    /// These timers hold seconds remaining. A value above zero means the effect is on; Update
    /// counts it down and runs the switch-off code on the frame it reaches zero.
    /// </summary>
    public float AccelerateKey;                          //加速时间开关
    public float MagnetKey;                              //磁铁时间开关
    public float ShieldKey;                              //无敌时间开关
    public float DoubleGoldKey;                          //双倍时间开关
    public float DoubleintegralKey;                      //双倍时间开关
    /// <summary>
    /// While FuHuoKey is above zero, DotHeroHp ignores damage. ShanSuoKey is the 0.2 s blink
    /// interval that runs during that window.
    /// </summary>
    public float FuHuoKey;                               //复活护盾时间
    public float ShanSuoKey;                             //闪烁开关
    public float HuDunKey;                               //复活护盾时间
    public float ShuangJinBiKey;                         //双倍经币时间开关
    /// <summary>
    /// Counts up rather than down: seconds spent on the balloon, which Update ends once it passes
    /// 10.
    /// </summary>
    public float reqiqiuTime;
    public float ShuangBeiATKTime;                       //双倍攻击

    /// <summary>
    /// Returned by MyStaticFunc.AddHeroObject. The revive blink hides and shows this object.
    /// </summary>
    public GameObject PlayerMesh;                         //玩家模型预设

    public GameObject WuQi;                               //武器
    public GameObject BridePlayObject;                    //可以出场的新娘

    public GameObject XLTownSky;                          //背景环境
    public GameObject ShuangBeiGongJi;                    //攻击双倍特效
    public Material yan;                                  //眼睛

    //界面信息
    public UILabel GuoGuanMonstersLabel;                   //冒险过关标记
    public UILabel[] DaoJuNember;                          //道具数量标记
    public UISprite MuBiaoTouXiang;
    
    /// <summary>
    /// The last object handled by OnTriggerStay. Later stays with that same object return early
    /// until a different object is touched.
    /// </summary>
    public GameObject PengZhuangObject;                    //碰撞的物体
    /// <summary>
    /// Shadow placed every Update at the player's x, 0.1 above the ground and at z 7.95, so it
    /// stays flat on the ground during jumps.
    /// </summary>
    public GameObject Yingzi;                              //影子贴

    public SmoothFollow h_sfow;

    /// <summary>
    /// Backing store for ConsecutiveNumber. Write through the property so that the reward check
    /// runs.
    /// </summary>
    int m_consecutiveNumber = 0;                           //连击次数

    /// <summary>
    /// Assigned in Start. Update reaches the animator through it when it reactivates the hero.
    /// </summary>
    public static Player MyStaticPlayer;                   //静态对象


    /// <summary>
    /// Only x is used. Update stores the lerped lane position here before writing the transform.
    /// </summary>
    Vector3 moveDirection = Vector3.zero;                   //方向向量
    




    //==============================================



    public int ConsecutiveNumber//连击的数字
    {
        get { return m_consecutiveNumber; }
        // Every write runs ConsecutiveAttack. When the count reaches 10, that method spawns a
        // treasure and writes 0 back through this setter; the nested call sees 0, not 10, and
        // stops.
        set
        {
            m_consecutiveNumber = value;
            ConsecutiveAttack();
        }
    }


    /// <summary>
    /// Runs before Start, so GuoGuanTiaoJian and the goal icon are set before Start writes the
    /// progress label.
    /// </summary>
    void Awake()
    {
        // The scene must contain an object with exactly this name; otherwise GetComponent is
        // called on null and Awake throws before any setup happens.
        ppts = GameObject.Find("PlayerProperties").GetComponent<PlayerProperties>();

        // The boss duck level starts in fighting mode with its own sky object; every other level
        // type starts running with the other sky.
        if (ppts.LevelType == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE)
        {
            GamePlayStatus = PlayStatus.Fighting;

            //...打斗的环境
            XLTownSky = (GameObject)Instantiate(Resources.Load("XL_Town _sky2"));

        }
        else
        {
            GamePlayStatus = PlayStatus.Parkour;

            //环境
            XLTownSky = (GameObject)Instantiate(Resources.Load("XL_Town _sky1"));
        }

        //重置清零
        GuoGuanMonsters = 0;

        // Goal count for the level: the collection, monster, YueMu or boss number from
        // PlayerProperties. Other types fall through here and get their target in the branch
        // below.
        switch (ppts.LevelType)
        {
            case LevelWindowType.COLLECTLEVEL://采集
                GuoGuanTiaoJian = ppts.CollectionNumber;

                break;
            case LevelWindowType.BATTLELEVEL://刷怪
                GuoGuanTiaoJian = ppts.MonstersNumber;

                break;
            case LevelWindowType.MOTHERLEVELSTATE://月木
                GuoGuanTiaoJian = ppts.YueMuNumber;

                break;
            case LevelWindowType.GIANTRUBBERDUCKLEVELSTATE://boss
                GuoGuanTiaoJian = ppts.BossNumber;

                break;
            default:
                break;
        }

        // Goal icon: the collected item's or monster's sprite name for those levels, and fixed
        // sprite names for the two boss types.
        if (ppts.LevelType == LevelWindowType.COLLECTLEVEL)
        {
            MuBiaoTouXiang.spriteName = ppts.CollectionType;
        }
        else if (ppts.LevelType == LevelWindowType.BATTLELEVEL)
        {
            MuBiaoTouXiang.spriteName = ppts.MonstersATKID;
        }
        else if (ppts.LevelType == LevelWindowType.MOTHERLEVELSTATE)
        {
            MuBiaoTouXiang.spriteName = "Boss";
        }
        else if (ppts.LevelType == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE)
        {
            MuBiaoTouXiang.spriteName = "DaHuangYa";
        }
        else
        {
            // Level types without a goal hide the goal panel and use a target of 100000, which
            // GuoGuanMonstersSet caps its count against.
            MuBiaoTouXiang.transform.parent.gameObject.SetActive(false);
            GuoGuanTiaoJian = 100000;
        }

    }


	void Start ()
	{
        // Registers this instance for static access before any Update reads MyStaticPlayer.
        Player.MyStaticPlayer = this;
        xingxing = 3;

        SetDaoJuNember();

        GuoGuanMonstersLabel.text = GuoGuanMonsters + "/" + GuoGuanTiaoJian;

        HP = ppts.Hp;
        // Example: with Hp 3, all five icons are hidden first, then icons 0 to 2 are shown,
        // leaving 3 and 4 dark.
        for ( int i = 0 ; i < 5 ; i++ )
        {
            HPObject[i].SetActive(false);
        }
        for ( int i = 0 ; i < HP ; i++ )
        {
            HPObject[i].SetActive(true);
        }

        // The model has to exist before the first Update, which reads HeroObject and Amt every
        // frame.
        GetHeroObject();

        BackRunKey = true;
        //角色状态
        PlayerRunTrack = RunTrack.TrackCenter;
        PlayerRunStatus = RunStatus.None;
    }


    /// <summary>
    /// Writes each item count as "X" followed by the number. Slots 6 and 7 repeat the shield and
    /// gold counts from slots 2 and 3. Every item use calls this so the labels follow the counts.
    /// </summary>
    public void SetDaoJuNember()
    {
        DaoJuNember[0].text = "X" + ppts.Props_Skill_Magnet.ToString();
        DaoJuNember[1].text = "X" + ppts.Props_Pkill_Speed.ToString();
        DaoJuNember[2].text = "X" + ppts.Props_Skill_Shield.ToString();
        DaoJuNember[3].text = "X" + ppts.Props_Skill_Gold.ToString();

        DaoJuNember[4].text = "X" + ppts.Props_Skill_Doubleattack.ToString();

        DaoJuNember[5].text = "X" + ppts.Props_Skill_SkillSkillSkill.ToString();

        DaoJuNember[6].text = "X" + ppts.Props_Skill_Shield.ToString();
        DaoJuNember[7].text = "X" + ppts.Props_Skill_Gold.ToString();

    }


    /// <summary>
    /// Loads the hero prefab from Resources, parents it at the player's local origin (Update pins
    /// it there each frame) and takes its Animator. MyStaticFunc then dresses it, fills WuQi and
    /// yan by reference and returns the mesh object used for blinking. The bride is added last.
    /// </summary>
    void GetHeroObject()
    {
        HeroObject = (GameObject)Instantiate(Resources.Load("Player/XL_wangdongchengBone"));
        HeroObject.transform.parent = transform;
        HeroObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        Amt = HeroObject.GetComponent<Animator>();


        //衣服
        PlayerMesh = MyStaticFunc.AddHeroObject(ppts, HeroObject, ref WuQi, ref yan, Amt, null);
        AddBride();
    }


    //换装备
    public void SetHeroWeapon()
    {
        // WuQi is passed by reference so the helper can replace the weapon object itself.
        MyStaticFunc.SetWeapon(ppts, ref WuQi, Amt);
    }

    //添加新娘
    public void AddBride()
    {
        // Any earlier bride is destroyed first, so calling again replaces it. With Bride.None the
        // method returns right after that, leaving no bride.
        if (BridePlayObject != null)
        {
            Destroy(BridePlayObject);
        }
        string brideName = string.Empty;

        switch (ppts.BridePlayID)
        {
            case Bride.None:
                return;
            case Bride.Bride10:
                brideName = "Bride10";
                break;
            case Bride.Bride20:
                brideName = "Bride20";
                break;
            case Bride.Bride30:
                brideName = "Bride30";
                break;
            case Bride.Bride40:
                brideName = "Bride40";
                break;
            default:
                break;
        }

        BridePlayObject = (GameObject)Instantiate(Resources.Load("Bride/" + brideName));

        // Scans the bride's hierarchy for the first transform named "Bip001 Neck" and attaches
        // wings there at a fixed offset and rotation. If no bone has that name, no wings are
        // added.
        Transform[] brideBones = BridePlayObject.GetComponentsInChildren<Transform>();
        foreach ( Transform bone in brideBones )
        {

            if ( bone.gameObject.name == "Bip001 Neck" )
            {
                GameObject wings = null;

                // Integer division picks the wing prefab: ratings 0 to 4 give chibang0, 5 to 9
                // give chibang1, and 10 or more fall to chibang2.
                switch ( ppts.BrideRating / 5 )
                {
                    case 0:
                        wings = (GameObject)Instantiate(Resources.Load("Bride/chibang0"));
                        break;
                    case 1:
                        wings = (GameObject)Instantiate(Resources.Load("Bride/chibang1"));
                        break;
                    case 2:
                        wings = (GameObject)Instantiate(Resources.Load("Bride/chibang2"));
                        break;
                    default:
                        wings = (GameObject)Instantiate(Resources.Load("Bride/chibang2"));
                        break;
                }

                wings.transform.parent = bone;
                wings.transform.localPosition = new Vector3(0.176f, -0.15f, -0.011f);
                wings.transform.localRotation = Quaternion.Euler(new Vector3(-79.83557f, -94.51361f, -174.9255f));

                // Only the first wing tier is enlarged, to 1.4; the others keep unit scale.
                if ( ppts.BrideRating / 5 == 0 )
                {
                    wings.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                }
                else
                {
                    wings.transform.localScale = new Vector3(1f, 1f, 1f);
                }


                break;
            }
        }

        // The bride is parented to the camera rather than the player, at a fixed offset and 0.65
        // scale, so lane changes do not move her.
        BridePlayObject.transform.parent = CameraObject.transform;

        BridePlayObject.transform.localPosition = new Vector3(1f, -2f, 8.9f);
        BridePlayObject.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
    }



    //转向按钮
    public void GoLeft()
    {
        // Ignored once guoguan is set; Update also forces the center lane from then on. Otherwise
        // this moves one lane toward TrackRight, which Update lerps to x = -3, and does nothing at
        // TrackRight.
        if (Srg.guoguan == true)
        {
            return;
        }
        switch (PlayerRunTrack)
        {
            case RunTrack.TrackLeft:
                PlayerRunTrack = RunTrack.TrackCenter;
                break;
            case RunTrack.TrackCenter:
                PlayerRunTrack = RunTrack.TrackRight;
                break;
            case RunTrack.TrackRight:
                break;
            default:
                break;
        }

        //重置停顿
        BackRunTime = 0f;

        // A turn clears the turn and pause counters and flags.
        MoveTad = 0;
        moveXkey = 0;

        BackRunKey = false;
        moveBoolkey = false;

        // After the sound, any iTween on the camera (such as the hit shake) is stopped and the
        // swipe origin cleared. One drag therefore gives one move, and Update needs a fresh touch
        // before another swipe counts.
        Instantiate(Resources.Load("Audio/TurnLR"));


        //转向动画
        if ( !reqiqiu )
        {
            Amt.Play("Left", 0, 0f);
        }

        //摄像机震动
        iTween.Stop(CameraObject);

        //重置手指按下时候的位置
        DownMouse = Vector3.zero;
    }



    //转向回来
    public void GoRight()
    {
        // Mirror of GoLeft: one lane toward TrackLeft (x = 3), no change at TrackLeft, with the
        // same resets, sound, camera stop and swipe clear.
        if (Srg.guoguan == true)
        {
            return;
        }
        switch (PlayerRunTrack)
        {
            case RunTrack.TrackLeft:
                break;
            case RunTrack.TrackCenter:
                PlayerRunTrack = RunTrack.TrackLeft;
                break;
            case RunTrack.TrackRight:
                PlayerRunTrack = RunTrack.TrackCenter;
                break;
            default:
                break;
        }

        //重置停顿
        BackRunTime = 0f;

        MoveTad = 0;
        moveXkey = 0;
        BackRunKey = false;
        moveBoolkey = false;

        Instantiate(Resources.Load("Audio/TurnLR"));

        //转向动画
        if ( !reqiqiu )
        {
            Amt.Play("Right", 0, 0f);
        }

        //摄像头震动
        iTween.Stop(CameraObject);

        //重置手指按下时候的位置
        DownMouse = Vector3.zero;
    }




    //跳跃
    void GoJump()
    {
        // Only from the ground. Starting at 14 upward with gravity of 35 per second, the rise
        // lasts about 0.4 s and peaks about 2.8 units up.
        if (LuoDi)
        {
            FloorKey = true;
            if ( !reqiqiu )
            {
                Amt.Play("Jump", 0, 0f);
            }

            GoJumpY = 14f;

            //重置手指按下时候的位置
            DownMouse = Vector3.zero;
        }
    }





    //滑翔
    void GoGlide()
    {
        // Sends the player down at 50 units per second, which ends a jump almost at once. The
        // Glide status blocks repeat calls until GlideExt clears it 0.63 s later through Invoke.
        if (PlayerRunStatus != RunStatus.Glide)
        {
            //滑翔

            Instantiate(Resources.Load("Audio/LettingDown"));
            GoJumpY = -50f;

            PlayerRunStatus = RunStatus.Glide;
            Invoke("GlideExt", 0.63f);
            Amt.Play("Glide", 0, 0);
        }
    }

    void GlideExt()
    {
        PlayerRunStatus = RunStatus.None;
    }




    /// <summary>
    /// DownMouse at Vector3.zero means no swipe is in progress. MoveMouse holds the latest drag
    /// position.
    /// </summary>
    Vector3 DownMouse = Vector3.zero;    //下标
    Vector3 MoveMouse = Vector3.zero;    //移动


	/// <summary>
	/// The order of steps matters: hero reactivation, lane and gravity movement, ground clamp and
	/// landing test, balloon override, debug pin, fight input, then timers. Later steps overwrite
	/// the position written by earlier ones.
	/// </summary>
	void Update () {

        //移除物体则切换游戏状态
        if ( !HeroObject.activeSelf )
        {
            // A deactivated hero model is switched back on and given a run state: 3 in the boss
            // duck level, 1 with no weapon (WeaponID "-1"), otherwise 2. While it stays active,
            // the two show parameters are zeroed every frame instead.
            HeroObject.SetActive(true);

            if ( ppts.LevelType == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE )
            {
                MyStaticPlayer.Amt.Play("Yundong");
                Amt.SetInteger("RunState", 3);
            }
            else
            {
                if ( ppts.WeaponID == "-1" )
                {
                    MyStaticPlayer.Amt.Play("Yundong");
                    Amt.SetInteger("RunState", 1);
                }
                else
                {
                    MyStaticPlayer.Amt.Play("Yundong");
                    Amt.SetInteger("RunState", 2);
                }
            }
        }
        else
        {
            Amt.SetInteger("ShowInt1", 0);
            Amt.SetInteger("ShowInt2", 0);
        }

        //跑酷
        if (GamePlayStatus == PlayStatus.Parkour || GamePlayStatus == PlayStatus.Boss
            || GamePlayStatus == PlayStatus.BossToParkour || GamePlayStatus == PlayStatus.ParkourToBoss
            || GamePlayStatus == PlayStatus.ParkourToFighting)
        {
            // With RunSpeed at zero or below, nothing in this block runs, so neither steering nor
            // gravity moves the player.
            if (Srg.RunSpeed > 0)
            {
                
                //手势控制
                if (Input.touchCount > 0)
                {
                    // Only the first touch is read; positions come from Input.mousePosition.
                    if (Input.touches[0].phase == TouchPhase.Began)
                    {
                        DownMouse = Input.mousePosition;
                    }
                    if (Input.touches[0].phase == TouchPhase.Moved)
                    {
                        // DownMouse is zero before any Began and after each action, so a drag that
                        // has already fired waits for a new touch.
                        if (DownMouse != Vector3.zero)
                        {
                            MoveMouse = Input.mousePosition;
                            // The swipe distance is brought to a 720-wide screen before it is
                            // compared with 30. On a 1440-wide screen the finger must travel 60
                            // pixels, on a 360-wide screen 15.
                            if ((MoveMouse - DownMouse).magnitude / (Screen.width / 720f) >= 30f)
                            {
                                // The larger axis decides. Horizontal drags turn (a leftward drag
                                // calls GoLeft), and vertical drags glide when downward and jump
                                // when upward.
                                if (Mathf.Abs(MoveMouse.x - DownMouse.x) > Mathf.Abs(MoveMouse.y - DownMouse.y))
                                {
                                    if (MoveMouse.x - DownMouse.x < 0)
                                    {
                                        GoLeft();
                                    }
                                    else
                                    {
                                        GoRight();
                                    }
                                }
                                else
                                {
                                    if (MoveMouse.y - DownMouse.y < 0)
                                    {
                                        GoGlide();
                                    }
                                    else
                                    {
                                        GoJump();
                                    }
                                }
                            }
                        }
                    }
                }

                //电脑控制
                if (Input.GetKeyDown(KeyCode.A))
                {
                    // Keys A, D, S and W trigger the same four actions as the swipes.
                    GoLeft();
                }
                if (Input.GetKeyDown(KeyCode.D))
                {
                    GoRight();
                }
                if (Input.GetKeyDown(KeyCode.S))
                {
                    GoGlide();
                }
                if (Input.GetKeyDown(KeyCode.W))
                {
                    GoJump();
                }



                //方向帧
                switch (PlayerRunTrack)
                {
                    case RunTrack.TrackLeft:
                        // Lerp covers a fixed fraction of the remaining gap each frame. With
                        // MoveSpeed 10 at 60 fps that fraction is about 0.167, so moving from 0
                        // toward 3 covers 0.5 on the first frame. A product of 1 or more snaps
                        // straight to the lane.
                        moveDirection.x = Mathf.Lerp(transform.position.x, 3f, MoveSpeed * Time.deltaTime);
                        break;
                    case RunTrack.TrackCenter:
                        moveDirection.x = Mathf.Lerp(transform.position.x, 0f, MoveSpeed * Time.deltaTime);
                        break;
                    case RunTrack.TrackRight:
                        moveDirection.x = Mathf.Lerp(transform.position.x, -3f, MoveSpeed * Time.deltaTime);
                        break;
                    default:
                        break;
                }

                //落地
                float OffsetY = transform.position.y + GoJumpY*Time.deltaTime;
                // OffsetY was taken with this frame's velocity before gravity lowers it. At 60
                // fps, a jump starting at 14 rises about 0.233 on its first frame while its
                // velocity drops by about 0.583.
                GoJumpY -= 35 * Time.deltaTime;
                transform.position = new Vector3(moveDirection.x, OffsetY, transform.position.z);



                //过关后多余操作
                if ( Srg.guoguan == true )
                {
                    //初始化 不然5次攻击会打下去
                    PlayerRunTrack = RunTrack.TrackCenter;

                }

            }
        }


        //初始化  到初始值
        if ((transform.position.y < dm.RunPositionY && GoJumpY < 0) || HP <= 0)
        {
            // Falling below the ground, or being dead, sets y to RunPositionY and zeroes the
            // velocity. The HP check grounds a player who died mid-air even though RunSpeed is
            // then zero and the gravity block above is skipped.
            GoJumpY = 0f;
            transform.position = new Vector3(transform.position.x, dm.RunPositionY, transform.position.z );
        }
        //是否落地
        if (transform.position.y <= dm.RunPositionY + 0.1f)
        {
            // The 0.1 margin counts a player just above the ground as landed, which lets GoJump
            // fire and clears the Floating flag set by the shoes pickup.
            LuoDi = true;
            Amt.SetBool("Floating", false);
        }
        else
        {
            LuoDi = false;
        }



        //维持角色 有时会变原因不明
        if (HeroObject != null)
        {
            HeroObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        }


        //影子固定位置
        Yingzi.gameObject.transform.position = new Vector3(transform.position.x, dm.RunPositionY + 0.1f, 7.95f);


        //气球事件
        if (reqiqiu)
        {
            // While reqiqiu is set, y is pinned at 570 and run speed is held at twice RunSpeedKey.
            // ReqiqiuGold slides toward negative z at that speed, and GoJumpY is zeroed each frame
            // so gravity never builds up during the flight.
            reqiqiuTime += Time.deltaTime;
            Srg.RunSpeed = Srg.RunSpeedKey * 2;
            transform.position = new Vector3(transform.position.x, 570, transform.position.z);
            Srg.ReqiqiuGold.transform.position += new Vector3(0f, 0f, -Srg.RunSpeed * Time.deltaTime);

            // After 10 s the balloon and ReqiqiuGold are destroyed and the speed, run animation
            // and camera follow offset are restored. y returns to 0, and a 4.5 s sprint starts
            // unless the state is ParkourToFighting.
            if (reqiqiuTime > 10)
            {
                reqiqiuTime = 0;
                reqiqiu = false;
                Destroy(reqiqiuObject);
                Srg.RunSpeed = Srg.RunSpeedKey;


                if (ppts.WeaponID == "-1")
                {
                    Amt.Play("Run1");
                }
                else
                {
                    Amt.Play("Run2");
                }


                h_sfow.PositionZ = 0f;
                Destroy(Srg.ReqiqiuGold);

                if ( GamePlayStatus == PlayStatus.ParkourToFighting )
                {

                }
                else
                {
                    //极速冲刺
                    JieShuChongCi();
                }
               
                transform.position = new Vector3(transform.position.x, 0, transform.position.z);
            }

            GoJumpY = 0;
        }



        //调试关卡
        if ( pmm.GuoGuanKey )
        {
            // While the message component's GuoGuanKey is set, x and y are held at 0 every frame.
            transform.position = new Vector3(0, 0, transform.position.z);
        }



        //攻击状态
        if (GamePlayStatus == PlayStatus.Fighting ||
            GamePlayStatus == PlayStatus.FightingToParkour)
        {

            // Attacks start only after KaiShiJiaGuai is set. A touch start plays Attack1, each
            // drag sends the touch position to OpAttack, and lifting or cancelling clears ATK and
            // the combo count. The player is held at (0, 0, 7.95) in these states whatever the
            // input.
            if (Input.touchCount > 0 && Srg.KaiShiJiaGuai)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    //攻击动作
                    Amt.Play("Attack1");
                    Amt.SetBool("ATK", true);
                }

                if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
                {
                    Amt.SetBool("ATK", false);
                    ConsecutiveNumber = 0;
                }

                if (Input.touches[0].phase == TouchPhase.Moved)
                {
                    OpAttack(Input.touches[0].position);
                }
            }
            //维持位置
            transform.position = new Vector3(0f, 0f, 7.95f);

        }



        //双倍攻击
        if (ShuangBeiATKTime > 0)
        {
            // Once the remaining time drops below zero it is clamped to 0 and the effect object
            // destroyed. OpAttack doubles damage only while this is above zero.
            ShuangBeiATKTime -= Time.deltaTime;
            if (ShuangBeiATKTime < 0)
            {
                ShuangBeiATKTime = 0;
                if (ShuangBeiGongJi)
                {
                    Destroy(ShuangBeiGongJi);
                }
            }
        }



        // Both revive timers tick together. Each time ShanSuoKey runs out the mesh flips and the
        // interval restarts at 0.2 s, giving about ten flips over a 2 s revive. At the end the
        // mesh is forced visible in case it was hidden, and the ring is destroyed.
        if (FuHuoKey > 0)
        {
            ShanSuoKey -= Time.deltaTime;
            FuHuoKey -= Time.deltaTime;

            if (ShanSuoKey <= 0)
            {
                if (ShanSuo)
                {
                    ShanSuo = false;
                    PlayerMesh.SetActive(false);

                    ShanSuoKey = 0.2f;
                }
                else
                {
                    ShanSuo = true;
                    PlayerMesh.SetActive(true);

                    ShanSuoKey = 0.2f;
                }
            }

            if (FuHuoKey <= 0)
            {
                PlayerMesh.SetActive(true);
                Destroy(Fuhuo);
            }

        }



        // Sprint end: flag cleared, effect hidden, animator speed back to 1 and RunSpeed back to
        // RunSpeedKey.
        if (AccelerateKey > 0)
        {
            AccelerateKey -= Time.deltaTime;
            if (AccelerateKey <= 0)
            {
                Accelerate = false;
                benpao.SetActive(false);
                Amt.speed = 1f;
                Srg.RunSpeed = Srg.RunSpeedKey;
            }
        }

        // Magnet end: flag, animator bool and effect object are all switched off together.
        if (MagnetKey > 0)
        {
            MagnetKey -= Time.deltaTime;
            if (MagnetKey <= 0)
            {
                Chitie = false;
                Amt.SetBool("ChiTie", false);
                citie.SetActive(false);
            }
        }

        // Shield end by timeout; hudunDestroy can zero HuDunKey earlier, in which case this block
        // is skipped.
        if (HuDunKey > 0)
        {
            HuDunKey -= Time.deltaTime;
            if (HuDunKey <= 0)
            {
                hudunBool = false;
                hudun.SetActive(false);
            }
        }

        // Double gold ends; chijinbi reads the flag on each coin.
        if (ShuangJinBiKey > 0)
        {
            ShuangJinBiKey -= Time.deltaTime;
            if (ShuangJinBiKey <= 0)
            {
                ShuangJinBiBool = false;
            }
        }

	}



    void XinShouTiShi()
    {
        // Dispatches a guide event through the global EventSystem singleton, carrying the current
        // level type from the static PlayerProperties instance.
        Singleton<EventSystem>.getSingleton().dispatchEvent(new EventObject((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_LEVEL, PlayerProperties.ppts.LevelType));
    }

    public void GuoGuanMonstersSet()
    {
        // Adds one toward the level goal and caps at the target. With a goal of 20, a 25th call
        // still shows 20/20.
        GuoGuanMonsters++;

        if (GuoGuanMonsters >= GuoGuanTiaoJian)
        {
            GuoGuanMonsters = GuoGuanTiaoJian;
        }

        GuoGuanMonstersLabel.text = GuoGuanMonsters + "/" + GuoGuanTiaoJian;

    }


    //复活按钮
    public void FuHuo()
    {

        // Revive first clears ordinary monsters through BiSha(false), which does nothing before
        // KaiShiJiaGuai is set. It then restores the stand or run animation (run speed only
        // outside the boss duck level) and refills HP from PlayerProperties.
        BiSha(false);


        if (ppts.LevelType == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE)
        {
            Amt.Play("WangDongChengStand");
        }
        else
        {
            if (ppts.WeaponID == "-1")
            {
                Amt.Play("Run1");
            }
            else
            {
                Amt.Play("Run2");
            }

            Srg.RunSpeed = Srg.RunSpeedKey;
        }


        HP = ppts.Hp;

        for (int i = 0; i < 5; i++)
        {
            HPObject[i].SetActive(false);
        }
        for (int i = 0; i < HP; i++)
        {
            HPObject[i].SetActive(true);
        }


        // The ring is created only when absent, placed 0.2 above the player and parented so it
        // follows. FuHuoKey opens the 2 s no-damage and blink window.
        if (Fuhuo == null)
        {
            Fuhuo = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/New_XL_E_Zhongdianguangquan"));
            Fuhuo.transform.position = transform.position + new Vector3(0, 0.2f, 0);
            Fuhuo.transform.parent = transform;
        }

        FuHuoKey = 2f;
    }



    /// <summary>
    /// Damage is ignored when already dead, after guoguan, or during the revive window. An active
    /// shield absorbs the whole hit, whatever the damage, and ends at once.
    /// </summary>
    public void DotHeroHp(int damage)
    {
        if (HP <= 0)
        {
            return;
        }

        if (Srg.guoguan == true)
        {
            return;
        }

        if (FuHuoKey > 0)
        {
            return;
        }


        if (HuDunKey > 0)
        {

            hudunDestroy();
        }
        else
        {
            // Example: HP 3 and damage 1 leave HP 2, so after the icon refresh only icons 0 and 1
            // are lit.
            HP -= damage;
            xingxing -= damage;


            Amt.Play("Hit",0);
            iTween.ShakePosition(CameraObject, iTween.Hash("amount", new Vector3(.5f, .5f, 0),
                                                              "time", .3f, "ignoretimescale", true));
            Instantiate(Resources.Load("Audio/ComeUnder"));


            for (int i = 0; i < 5; i++)
            {
                HPObject[i].SetActive(false);
            }
            for (int i = 0; i < HP; i++)
            {
                HPObject[i].SetActive(true);
            }

            // On death the run stops and the die animation plays. The player is then placed
            // according to the state.
            if (HP <= 0)
            {
                Srg.RunSpeed = 0;
                Amt.Play("die");

                if (GamePlayStatus == PlayStatus.Parkour || GamePlayStatus == PlayStatus.ParkourToFighting
                    || GamePlayStatus == PlayStatus.Boss)
                {
                    // In the running states, an airborne player is sent down at 50 per second and
                    // one below 0 is put at y = 0. The fight states put the player back at the
                    // fight position.
                    if (transform.position.y > 0)
                    {
                        GoJumpY = -50f;
                    }
                    if (transform.position.y < 0)
                    {

                        transform.position = new Vector3(transform.position.x,0, transform.position.z);
                    }
                }
                else
                {
                    transform.position = new Vector3(0, 0, 7.95f);
                }

                // GameOver runs through Invoke one second later, so the die animation and sound
                // start before the menu opens.
                pmm.Rungame.SetActive(false);
                Invoke("GameOver", 1f);
                Instantiate(Resources.Load("Audio/GameOver"));
            }
        }

    }

    void GameOver()
    {
        pmm.GameOverMeun();
    }


    //一击必杀
    public void yijibisha()
    {
        // Needs KaiShiJiaGuai. With stock, it kills every monster and boss through BiSha(true),
        // spends one item, refreshes the labels, saves with UpXml and shows the effect at a fixed
        // spot.
        if (Srg.KaiShiJiaGuai == false)
        {
            return;
        }
        if (ppts.Props_Skill_SkillSkillSkill > 0)
        {
            BiSha(true);


            ppts.Props_Skill_SkillSkillSkill--;
            SetDaoJuNember();
            ppts.UpXml();


            GameObject yijishaOBJ = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/yijibisha"));
            yijishaOBJ.transform.position = new Vector3(0f, 0.5f, 30f);
        }
        else
        {

            // With no stock there are two outcomes. Before the BattleLevel guide is marked
            // through, a notice opens whose callback only closes it; otherwise a purchase prompt
            // opens whose callback is the matching PlayerProperties buy method. Both set
            // Time.timeScale to 0, and nothing in this method sets it back.
            if (!Singleton<GuidesData>.getSingleton().GetGuidesScript(GuidesState.BattleLevel).m_isThrough)
            {
                PlayerProperties.ppts.m_chooseTip.Open();
                PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                PlayerProperties.ppts.m_chooseTip.SetLabelText("通过第二关，即可开启此功能");
                PlayerProperties.ppts.m_chooseTip.m_callBack = () =>
                {
                    PlayerProperties.ppts.m_chooseTip.Close();
                };

                Time.timeScale = 0f;
                return;
            }
            ppts.m_chooseTip.Open();
            ppts.m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：购买一击必杀X5#道具价格：" + 50 + "钻石").Replace('#', '\n'));
            ppts.m_chooseTip.SetShoufei(false);
            ppts.m_chooseTip.m_callBack = ppts.H_BuyProps_Skill_SkillSkillSkill;

            Time.timeScale = 0f;
        }

    }

    public void ShuangATK()
    {
        if (Srg.KaiShiJiaGuai == false)
        {
            return;
        }
        if (ppts.Props_Skill_Doubleattack > 0)
        {
            // Starts 10 s of double attack only when none is running, so a second press while it
            // is active spends nothing. The effect is parented 2.5 above the player. With no
            // stock, the same empty-stock flow as in yijibisha follows.
            if (ShuangBeiATKTime <= 0)
            {
                ShuangBeiATKTime = 10f;
                ppts.Props_Skill_Doubleattack--;
                SetDaoJuNember();

                ShuangBeiGongJi = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/New_shuangbeigongji"));
                ShuangBeiGongJi.transform.parent = transform;
                ShuangBeiGongJi.transform.localPosition = new Vector3(0f, 2.5f, 0);

                ppts.UpXml();
            }
           
        }
        else
        {

            if (!Singleton<GuidesData>.getSingleton().GetGuidesScript(GuidesState.BattleLevel).m_isThrough)
            {
                PlayerProperties.ppts.m_chooseTip.Open();
                PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                PlayerProperties.ppts.m_chooseTip.SetLabelText("通过第二关，即可开启此功能");
                PlayerProperties.ppts.m_chooseTip.m_callBack = () =>
                {
                    PlayerProperties.ppts.m_chooseTip.Close();
                };

                Time.timeScale = 0f;
                return;
            }
            ppts.m_chooseTip.Open();
            ppts.m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：购买双倍攻击X5#道具价格：" + 50 + "钻石").Replace('#', '\n'));
            ppts.m_chooseTip.SetShoufei(false);
            ppts.m_chooseTip.m_callBack = ppts.H_BuyProps_Skill_Doubleattack;

            Time.timeScale = 0f;
        }
    }


    //袁氏必杀
    public void BiSha(bool Bosskey)
    {
        // Targets are found by tag at call time. Each Monsters-tagged object gets Lessblood with
        // 10000000, and objects without a Monsters component are skipped.
        if (Srg.KaiShiJiaGuai == false)
        {
            return;
        }
        GameObject[] monsterObjects = GameObject.FindGameObjectsWithTag("Monsters");
        for (int i = 0; i < monsterObjects.Length; i++)
        {
            Monsters monsters = monsterObjects[i].GetComponent<Monsters>();
            if (monsters)
            {
                monsters.Lessblood(10000000, true);
            }
        }

        //		袁氏吞剑术  引发boss进入时间逻辑
        if (Bosskey)
        {
            // In the boss duck level the bosses are hit through Monsters; elsewhere through
            // BossRun.DotHp, which every Boss-tagged object there has to carry.
            if (ppts.LevelType == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE)
            {

                GameObject[] bossObjects = GameObject.FindGameObjectsWithTag("Boss");
                for (int i = 0; i < bossObjects.Length; i++)
                {
                    Monsters monsters = bossObjects[i].GetComponent<Monsters>();
                    if (monsters)
                    {
                        monsters.Lessblood(10000000, true);
                    }
                }

            }
            else
            {
                GameObject[] bossObjects = GameObject.FindGameObjectsWithTag("Boss");
                for (int i = 0; i < bossObjects.Length; i++)
                {
                    BossRun brun = bossObjects[i].GetComponent<BossRun>();
                    brun.DotHp(10000000);
                }
            }
        }
    }


    /// <summary>
    /// Starts a free 4.5 s sprint: RunSpeed doubles, animation runs at 1.8, and Update's
    /// AccelerateKey countdown undoes both. It checks neither Accelerate nor stock, so calling it
    /// during a sprint just restarts the 4.5 s.
    /// </summary>
    public void JieShuChongCi()
    {
        if ( benpao == null )
        {
            benpao = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/XL_jisubenpao"));
            benpao.transform.parent = transform;
            benpao.transform.localPosition = new Vector3(0f, -0.1f, 0f);
        }
        else
        {
            benpao.SetActive(true);
        }

        Srg.RunSpeed = Srg.RunSpeedKey * 2;
        Amt.speed = 1.8f;

        Accelerate = true;
        AccelerateKey = 4.5f;
    }




    //速度冲刺助跑
    public void WudiChongCi()
    {
        if (Srg.KaiShiJiaGuai == false)
        {
            return;
        }
        // Spends one speed item only when no sprint is active and guoguan is not set. The sprint
        // itself matches JieShuChongCi, and with no stock the same empty-stock flow as in
        // yijibisha follows.
        if (ppts.Props_Pkill_Speed > 0)
        {

            if (Srg.guoguan == true)
            {
                return;
            }
            if (Accelerate == false)
            {
                if (benpao == null)
                {
                    benpao = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/XL_jisubenpao"));
                    benpao.transform.parent = transform;
                    benpao.transform.localPosition = new Vector3(0f, -0.1f, 0f);
                }
                else
                {
                    benpao.SetActive(true);
                }

                Srg.RunSpeed = Srg.RunSpeedKey * 2;
                Amt.speed = 1.8f;

                Accelerate = true;
                AccelerateKey = 4.5f;
                ppts.Props_Pkill_Speed -= 1;
                SetDaoJuNember();

                ppts.UpXml();
            }
        }
        else
        {


            if (!Singleton<GuidesData>.getSingleton().GetGuidesScript(GuidesState.BattleLevel).m_isThrough)
            {
                PlayerProperties.ppts.m_chooseTip.Open();
                PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                PlayerProperties.ppts.m_chooseTip.SetLabelText("通过第二关，即可开启此功能");
                PlayerProperties.ppts.m_chooseTip.m_callBack = () =>
                {
                    PlayerProperties.ppts.m_chooseTip.Close();
                };

                Time.timeScale = 0f;
                return;
            }
            ppts.m_chooseTip.Open();
            ppts.m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：购买极速冲刺X5#道具价格：" + 50 + "钻石").Replace('#', '\n'));
            ppts.m_chooseTip.SetShoufei(false);
            ppts.m_chooseTip.m_callBack = ppts.H_BuyProps_Pkill_Speed;

            Time.timeScale = 0f;
        }

    }

    //磁铁
    public void ChiTie()
    {
        if (Srg.KaiShiJiaGuai == false)
        {
            return;
        }
        if (ppts.Props_Skill_Magnet > 0)
        {
            if (Srg.guoguan == true)
            {
                return;
            }


            // Spends one magnet item only when none is active. The effect is parented to the chest
            // bone of the humanoid Animator and MagnetKey runs for 10 s.
            if (Chitie == false)
            {
                if (citie == null)
                {
                    citie = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/XL_citie"));
                    citie.transform.parent = Amt.GetBoneTransform(HumanBodyBones.Chest); //父级为背部
                    citie.transform.localPosition = new Vector3(0f, 0f, 0f);
                    citie.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                }
                else
                {
                    citie.SetActive(true);
                }
                ppts.Props_Skill_Magnet -= 1;
                SetDaoJuNember();

                ppts.UpXml();
                Amt.SetBool("ChiTie", true);
                Chitie = true;
                MagnetKey = 10f;
            }
        }
        else
        {


            if (!Singleton<GuidesData>.getSingleton().GetGuidesScript(GuidesState.BattleLevel).m_isThrough)
            {
                PlayerProperties.ppts.m_chooseTip.Open();
                PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                PlayerProperties.ppts.m_chooseTip.SetLabelText("通过第二关，即可开启此功能");
                PlayerProperties.ppts.m_chooseTip.m_callBack = () =>
                {
                    PlayerProperties.ppts.m_chooseTip.Close();
                };

                Time.timeScale = 0f;
                return;
            }
            ppts.m_chooseTip.Open();
            ppts.m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：购买磁铁X5#道具价格：" + 50 + "钻石").Replace('#', '\n'));
            ppts.m_chooseTip.SetShoufei(false);
            ppts.m_chooseTip.m_callBack = ppts.H_BuyProps_Skill_Magnet;

            Time.timeScale = 0f;
        }
    }

    //双倍金币
    public void ShuangBeiJinbi()
    {

        if (Srg.KaiShiJiaGuai == false)
        {
            return;
        }
        if (ppts.Props_Skill_Gold > 0)
        {

            if (Srg.guoguan == true)
            {
                return;
            }

            // Spends one gold item for 10 s of double coins when none is active. No effect object
            // is shown for it.
            if (ShuangJinBiBool == false)
            {
                ShuangJinBiBool = true;
                ShuangJinBiKey = 10f;
                ppts.Props_Skill_Gold -= 1;
                SetDaoJuNember();

                ppts.UpXml();
            }
         
        }
        else
        {

            if (!Singleton<GuidesData>.getSingleton().GetGuidesScript(GuidesState.BattleLevel).m_isThrough)
            {
                PlayerProperties.ppts.m_chooseTip.Open();
                PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                PlayerProperties.ppts.m_chooseTip.SetLabelText("通过第二关，即可开启此功能");
                PlayerProperties.ppts.m_chooseTip.m_callBack = () =>
                {
                    PlayerProperties.ppts.m_chooseTip.Close();
                };

                Time.timeScale = 0f;
                return;
            }
            ppts.m_chooseTip.Open();
            ppts.m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：购买双倍金币X5#道具价格：" + 50 + "钻石").Replace('#', '\n'));
            ppts.m_chooseTip.SetShoufei(false);
            ppts.m_chooseTip.m_callBack = ppts.H_BuyProps_Skill_Gold;

            Time.timeScale = 0f;
        }
    }



    //护盾
    public void hudunFunc()
    {

        if (Srg.KaiShiJiaGuai == false)
        {
            return;
        }
        if (ppts.Props_Skill_Shield > 0)
        {
            if (Srg.guoguan == true)
            {
                return;
            }

            // Spends one shield item for a 6 s shield when none is active. DotHeroHp uses it up on
            // the first hit.
            if (hudunBool == false)
            {

               

                if ( hudun == null )
                {
                    hudun = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/New_XL_E_Shanghaibaohu"));
                    hudun.transform.parent = transform;
                    hudun.transform.localPosition = new Vector3(0f, 0f, 0f);
                }
                else
                {
                    hudun.SetActive(true);
                }

                hudunBool = true;
                HuDunKey = 6;


                ppts.Props_Skill_Shield -= 1;
                SetDaoJuNember();

                ppts.UpXml();

            }
        }
        else
        {


            if (!Singleton<GuidesData>.getSingleton().GetGuidesScript(GuidesState.BattleLevel).m_isThrough)
            {
                PlayerProperties.ppts.m_chooseTip.Open();
                PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                PlayerProperties.ppts.m_chooseTip.SetLabelText("通过第二关，即可开启此功能");
                PlayerProperties.ppts.m_chooseTip.m_callBack = () =>
                {
                    PlayerProperties.ppts.m_chooseTip.Close();
                };

                Time.timeScale = 0f;
                return;
            }
            ppts.m_chooseTip.Open();
            ppts.m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：购买护盾X5#道具价格：" + 50 + "钻石").Replace('#', '\n'));
            ppts.m_chooseTip.SetShoufei(false);
            ppts.m_chooseTip.m_callBack = ppts.H_BuyProps_Skill_Shield;

            Time.timeScale = 0f;
        }
    }


    /// <summary>
    /// Ends the shield at once by hiding its object and zeroing the timer, so Update's countdown
    /// skips it. hudun has to exist, which every path that sets HuDunKey ensures.
    /// </summary>
    public void hudunDestroy()
    {
        hudun.SetActive(false);
        HuDunKey = 0;
        hudunBool = false;
    }


    /// <summary>
    /// Adds 2 coins while double gold is on and 1 otherwise, then writes the total to
    /// SceneRungame's label.
    /// </summary>
    public void chijinbi()
    {
        if (ShuangJinBiBool)
        {
            Srg.JinbiNember += 2;
        }
        else
        {
            Srg.JinbiNember += 1;
        }
        GameObject flash = (GameObject)Instantiate(Resources.Load("Audio/CoinCollectFlash"));
        Srg.JinbiLabel.text = Srg.JinbiNember.ToString();

        flash.transform.parent = transform;
        flash.transform.localPosition = new Vector3(0f, 1.3f, 0f);

    }




    #region 道具（金币只是加数且有次数限制）

    //金币
    public void ChiProps_Money_Glod(Collider other)
    {
        // This pickup grants 10 s of double coins without spending an item and removes itself.
        GameObject flash = (GameObject)Instantiate(Resources.Load("Audio/PropCollectFlash"));
        flash.transform.parent = transform;
        flash.transform.localPosition = new Vector3(0f, 1.3f, 0f);

        ShuangJinBiBool = true;
        ShuangJinBiKey = 10f;
        Destroy(other.gameObject);
    }
    //气球
    public void ChiProps_Skill_Balloon(Collider other)
    {
        // reqiqiu is set on every pickup, but the setup runs only when no balloon object exists. A
        // second balloon during a flight just removes the pickup, and Update's 10 s count keeps
        // running.
        reqiqiu = true;

        GameObject flash = (GameObject)Instantiate(Resources.Load("Audio/PropCollectFlash"));
        flash.transform.parent = transform;
        flash.transform.localPosition = new Vector3(0f, 1.3f, 0f);
        if ( reqiqiuObject == null )
        {
            reqiqiuObject = (GameObject)Instantiate(Resources.Load("ObstaclePrefab/Props_Skill_Bigballoon"));
            reqiqiuObject.transform.parent = transform;
            reqiqiuObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            reqiqiuObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);


            // Passes 571 to SceneRungame and switches its play status, pulls the camera follow
            // back by 5 on z, and gives a 10 s magnet along with the flight.
            Srg.h_reqiqiu(571);
            Srg.ReqiqiuSetPlayStatus();

            h_sfow.PositionZ = -5f;
            Amt.Play("WangDongChengStand");

            //磁铁
            if ( citie == null )
            {
                citie = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/XL_citie"));
                citie.transform.parent = Amt.GetBoneTransform(HumanBodyBones.Chest); //父级为背部
                citie.transform.localPosition = new Vector3(0f, 0f, 0f);
                citie.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
            }
            else
            {
                citie.SetActive(true);
            }
            Amt.SetBool("ChiTie", true);
            Chitie = true;
            MagnetKey = 10f;
        }

        Destroy(other.gameObject);
        
    }

    //积分
    public void ChiProps_Skill_Integral(Collider other)
    {
        // Only the flash and removal happen for this pickup.
        GameObject flash = (GameObject)Instantiate(Resources.Load("Audio/PropCollectFlash"));
        flash.transform.parent = transform;
        flash.transform.localPosition = new Vector3(0f, 1.3f, 0f);

        Destroy(other.gameObject);
        
    }

    //加速
    public void ChiProps_Skill_Speed(Collider other)
    {
        GameObject flash = (GameObject)Instantiate(Resources.Load("Audio/PropCollectFlash"));
        flash.transform.parent = transform;
        flash.transform.localPosition = new Vector3(0f, 1.3f, 0f);

        if ( benpao == null )
        {
            benpao = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/XL_jisubenpao"));
            benpao.transform.parent = transform;
            benpao.transform.localPosition = new Vector3(0f, -0.1f, 0f);
        }
        else
        {
            benpao.SetActive(true);
        }


        // Same sprint as JieShuChongCi, free and restarting any running one.
        Srg.RunSpeed = Srg.RunSpeedKey * 2;
        Amt.speed = 1.8f;

        Accelerate = true;
        AccelerateKey = 4.5f;
        Destroy(other.gameObject);

    }

    //鞋子
    public void ChiProps_Skill_Shoes(Collider other)
    {
        GameObject flash = (GameObject)Instantiate(Resources.Load("Audio/PropCollectFlash"));
        flash.transform.parent = transform;
        flash.transform.localPosition = new Vector3(0f, 1.3f, 0f);
        // Launches at 25 units per second, peaking about 8.9 units up (25 × 25 / 70). Floating
        // stays true until Update's landing test clears it.
        Amt.SetBool("Floating", true);

        GoJumpY = 25;
        

        Destroy(other.gameObject);
    }

    //磁铁
    public void ChiProps_Skill_Magnet(Collider other)
    {
        GameObject flash = (GameObject)Instantiate(Resources.Load("Audio/PropCollectFlash"));
        flash.transform.parent = transform;
        flash.transform.localPosition = new Vector3(0f, 1.3f, 0f);

        // Free 10 s magnet; picking one up while a magnet is active restarts the full 10 s.
        if (citie == null)
        {
            citie = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/XL_citie"));
            citie.transform.parent = Amt.GetBoneTransform(HumanBodyBones.Chest); //父级为背部
            citie.transform.localPosition = new Vector3(0f, 0f, 0f);
            citie.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
        }
        else
        {
            citie.SetActive(true);
        }
        Amt.SetBool("ChiTie", true);
        Chitie = true;
        MagnetKey = 10f;
        Destroy(other.gameObject);

    }

    //护盾
    public void ChiProps_Skill_Shield(Collider other)
    {
        GameObject flash = (GameObject)Instantiate(Resources.Load("Audio/PropCollectFlash"));
        flash.transform.parent = transform;
        flash.transform.localPosition = new Vector3(0f, 1.3f, 0f);

        // Free 6 s shield; a pickup while a shield is active restarts the 6 s.
        if ( hudun == null )
        {
            hudun = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/New_XL_E_Shanghaibaohu"));
            hudun.transform.parent = transform;
            hudun.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        else
        {
            hudun.SetActive(true);
        }

        hudunBool = true;
        HuDunKey = 6f;
        Destroy(other.gameObject);

    }



    //特殊怪物必须儿打掉手机的关卡  五行：土 写在这
    public void ChiSHouji(Collider other)
    {
        // Counts one toward the level goal and removes the object.
        GuoGuanMonstersSet();
        Destroy(other.gameObject);
    }


    #endregion




    /// <summary>
    /// Physics calls this on every frame of contact. The guard below makes each object act once,
    /// and another object must be touched before the same one can act again.
    /// </summary>
    void OnTriggerStay(Collider other)
    {

        //碰撞赋值
        if (PengZhuangObject != null && PengZhuangObject == other.gameObject)
        {
            return;
        }
        else
        {
            PengZhuangObject = other.gameObject;

        }


        // Objects tagged jingbi add coins and are destroyed.
        if ( other.tag == "jingbi" )
        {
            chijinbi();
            Destroy(other.gameObject);
        }

        //风
        if (other.gameObject.name == "Feng(Clone)")
        {
            // Wind at positive x calls GoLeft, which moves toward the negative-x lane; at x 0 or
            // below it calls GoRight. Both do nothing after guoguan is set.
            if ( other.transform.position.x > 0 )
            {
                GoLeft();
            }
            else
            {
                GoRight();
            }
        }

        //金币道具
        if (other.gameObject.name == "Props_Money_Glod")
        {
            // Props match on the exact object name, so they need names without the "(Clone)"
            // suffix that Unity gives to instantiated copies, unlike the wind check.
            ChiProps_Money_Glod(other);
        }

        if (other.gameObject.name == "Props_Skill_Balloon")
        {
            ChiProps_Skill_Balloon(other);
        }

        if (other.gameObject.name == "Props_Skill_Integral")
        {
            ChiProps_Skill_Integral(other);
        }

        if (other.gameObject.name == "Props_Skill_Speed")
        {
            ChiProps_Skill_Speed(other);
        }

        if (other.gameObject.name == "Props_Skill_Shoes")
        {
            ChiProps_Skill_Shoes(other);
        }

        if (other.gameObject.name == "Props_Skill_Magnet")
        {
            ChiProps_Skill_Magnet(other);
        }

        if (other.gameObject.name == "Props_Skill_Shield")
        {
            ChiProps_Skill_Shield(other);
        }


        //过关卡吃采集
        if (ppts.LevelType == LevelWindowType.COLLECTLEVEL && other.gameObject.name == ppts.CollectionType)
        {
            // In collection levels, an object named like the level's CollectionType counts toward
            // the goal.
            GuoGuanMonstersSet();
            Destroy(other.gameObject);
        }


        //兑换石
        if (other.gameObject.name == "Props_Article_Greenstone")
        {
            // The four stones only log, flash and vanish. The diamond is handed to
            // PlayerProperties.H_BuyDaoJu with a count of 1.
            Debug.Log("绿色兑换石++");
            CreateCoinCollectFlash();
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "Props_Article_Purplestone")
        {
            Debug.Log("紫色兑换石++");
            CreateCoinCollectFlash();
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "Props_Article_Redstone")
        {
            Debug.Log("红色兑换石++");
            CreateCoinCollectFlash();
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "Props_Article_Yellowstone")
        {
            Debug.Log("黄色兑换石++");
            CreateCoinCollectFlash();
            Destroy(other.gameObject);
        }
        if (other.gameObject.name == "Props_Money_Diamond")
        {
            Debug.Log("水晶++");
            ppts.H_BuyDaoJu("Props_Money_Diamond", 1);
            Destroy(other.gameObject);
        }
    }

    

    /// <summary>
    /// Shared coin flash, parented 1.3 above the player.
    /// </summary>
    void CreateCoinCollectFlash()
    {
        GameObject flash = (GameObject)Instantiate(Resources.Load("Audio/CoinCollectFlash"));
        flash.transform.parent = transform;
        flash.transform.localPosition = new Vector3(0f, 1.3f, 0f);
    }

    #region 判断冲刺领奖

    void ConsecutiveAttack()
    {
        if (ConsecutiveNumber == 10) 
        {
            // Looks up the SceneRun object by name on each reward, creates a treasure from this
            // player's object, then resets the combo through the property.
            GameObject.Find("SceneRun").GetComponent<SceneRungame>().CreateTreasure(gameObject);
            ConsecutiveNumber = 0;
        }   
    }
    #endregion

    #region 攻击


    void OpAttack(Vector3 point)
    {
        // Does nothing while the game is paused.
        if (Time.timeScale == 0)
        {
            return;
        }
        // The first drag only creates the trail object; damage starts with the next drag.
        if (MyTrailRenderer == null)
        {
            MyTrailRenderer = (GameObject)Instantiate(Resources.Load("MyTrailRenderer"));
        }
        else
        {
            // The first ray, from menuCamera, places the trail at the hit point. The second, from
            // Camera.main, looks for a target within 300 units.
            ray = menuCamera.ScreenPointToRay(point);
            if (Physics.Raycast(ray, out hit, 300f))
            {

                MyTrailRenderer.transform.position = hit.point;
            }

            ray = Camera.main.ScreenPointToRay(point);
            if (Physics.Raycast(ray, out hit, 300f))
            {

                // A Monsters- or Boss-tagged hit takes ATK × 100, doubled during double attack:
                // ATK 3 gives 300, or 600. The hit object has to carry a Monsters component.
                if (hit.collider.tag == "Monsters")
                {
                    Monsters monsters = hit.collider.gameObject.GetComponent<Monsters>();
                    
                    if (ShuangBeiATKTime > 0)
                    {
                        monsters.Lessblood(ppts.ATK * 100 * 2,false);
                    }
                    else
                    {
                        monsters.Lessblood(ppts.ATK * 100, false);
                    }
                }
                else if (hit.collider.tag == "Boss")
                {
                    Monsters monsters = hit.collider.gameObject.GetComponent<Monsters>();

                    if (ShuangBeiATKTime > 0)
                    {
                        monsters.Lessblood(ppts.ATK * 100 * 2, false);
                    }
                    else
                    {
                        monsters.Lessblood(ppts.ATK * 100, false);
                    }
                }
            }
        }
    }
    #endregion
}
