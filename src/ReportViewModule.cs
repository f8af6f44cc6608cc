/*
 * Drives a report window in three states, chosen by setting m_reportState before calling Open.
 * Open resets the stars and reward marks, then picks the title, line sprites, button labels and
 * Time.timeScale for the state, and finally writes the coin labels from LevelNumber. Stars are
 * revealed one by one through delayed calls scheduled in SetStarsNumber. The two main buttons get
 * their actions from callers through SetButton1Event and SetButton2Event, each of which stops the
 * REPORTVIEWGOLD coroutine first. OnCreate must run before any of these, since it fills every
 * field from scene objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReportViewModule : ViewModule
{

    private UISprite m_windowName;
    private UISprite m_line1;
    private UISprite m_line2;

    private UILabel m_nameLabel;
    private UILabel m_nameInfoLabel;

    private UILabel m_consumptionLabel;
    private UISprite m_consumptionSprite;
    private UISprite m_zuanshi;

    private UILabel m_consumptionInfoLabel;

    /// <summary>
    /// Fixed at three. SetStarsNumber and SetRewardNumber both loop to m_stars.Length, so m_reward
    /// must stay the same length.
    /// </summary>
    private UISpriteAnimation[] m_stars = new UISpriteAnimation[3];

    private Reward[] m_reward = new Reward[3];

    private UIButton m_button1;
    private UIButton m_button2;
    private UIButton m_vipButton;

    private UILabel m_button1Label;
    private UILabel m_button2Label;

    public UILabel[] m_JiangLiJinBi;

    /// <summary>
    /// Read only in Open, so it must be set before Open is called; it defaults to FAIL.
    /// </summary>
    public ReportState m_reportState = ReportState.FAIL;
    public ReportViewModule(string path) : base(path)
    {
    }

    /// <summary>
    /// Clearing first makes each call replace the previous handler rather than add to it. The stop
    /// call is added before call, so the gold coroutine ends before the caller's action runs.
    /// </summary>
    public void SetButton1Event(EventDelegate.Callback call)
    {
        m_button1.onClick.Clear();
        m_button1.onClick.Add(new EventDelegate(() => { StopGoldCoroutine(); }));
        m_button1.onClick.Add(new EventDelegate(call));
    }
    public void SetButton2Event(EventDelegate.Callback call)
    {
        m_button2.onClick.Clear();
        m_button2.onClick.Add(new EventDelegate(() => { StopGoldCoroutine(); }));
        m_button2.onClick.Add(new EventDelegate(call));
    }
    static EventDelegate.Callback dg;

    public void StopGoldCoroutine()
    {
        CoroutineManager.DestroyCoroutine(CoroutineManagerType.REPORTVIEWGOLD);
    }
    public override void Close()
    {
        base.Close();
    }
    public override void Open()
    {
        base.Open();
        // Hides every star and clears all three reward marks before the state setup; callers show
        // stars afterwards with SetStarsNumber.
        SetStarsNumber(0);
        for (int i = 0; i < m_reward.Length; i++)
        {
            m_reward[i].SetComplete(false);
        }
        // Hidden by default and shown again only when the revive costs gems.
        m_zuanshi.gameObject.SetActive(false);
        switch (m_reportState)
        {
            case ReportState.WIN:
                m_windowName.spriteName = "chenggong";
                m_nameLabel.text = "关卡目标：";
                m_consumptionLabel.gameObject.SetActive(false);
                m_consumptionSprite.gameObject.SetActive(true);
                m_button1Label.text = "下一关";
                m_button2Label.text = "再玩一遍";
                m_line1.spriteName = "caidai";
                m_line2.spriteName = "caidai";
                // WIN restores normal time. FAIL and REWARD set timeScale to 0, which pauses
                // scaled-time updates while the window is open.
                Time.timeScale = 1f;
                break;
            case ReportState.FAIL:
                m_windowName.spriteName = "shibai";
                m_nameLabel.text = "关卡目标：";
                m_consumptionLabel.gameObject.SetActive(false);
                m_consumptionSprite.gameObject.SetActive(true);
                {

                    // Before the BattleLevel guide is passed, the revive is always labelled free.
                    // After it, the label shows the remaining MianFeiFuHuo count, or a cost of 20
                    // with the m_zuanshi icon once that count is 0.
                    if (GuidesData.getSingleton().GetGuidesScript(GuidesState.BattleLevel).m_isThrough)
                    {
                        if (PlayerProperties.ppts.MianFeiFuHuo > 0)
                        {
                            m_button1Label.text = "免费复活 X" + PlayerProperties.ppts.MianFeiFuHuo;
                        }
                        else
                        {
                            m_button1Label.text = "20 复活";
                            m_zuanshi.gameObject.SetActive(true);
                        }
                    }else
                    {
                        m_button1Label.text = "免费复活";
                    }

                }
                m_button2Label.text = "选择关卡";
                m_line1.spriteName = "caidai1";
                m_line2.spriteName = "caidai1";
                Time.timeScale = 0f;
		
                break;
            case ReportState.REWARD:
                // REWARD shows the consumption label instead of its sprite, and labels the buttons
                // the same way as FAIL.
                m_windowName.spriteName = "loding";
                m_nameLabel.text = "奔跑距离：";
                m_consumptionLabel.gameObject.SetActive(true);
                m_consumptionSprite.gameObject.SetActive(false);
                if (GuidesData.getSingleton().GetGuidesScript(GuidesState.BattleLevel).m_isThrough)
                {
                    if (PlayerProperties.ppts.MianFeiFuHuo > 0)
                    {
                        m_button1Label.text = "免费复活 X" + PlayerProperties.ppts.MianFeiFuHuo;
                    }
                    else
                    {
                        m_button1Label.text = "20 复活";
                        m_zuanshi.gameObject.SetActive(true);
                    }
                }
                else
                {
                    m_button1Label.text = "免费复活";
                }
                m_button2Label.text = "选择关卡";
                m_line1.spriteName = "caidai";
                m_line2.spriteName = "caidai";
                Time.timeScale = 0f;
              
                break;
            default:
                break;
        }
        // All three labels show the same value: 30 scaled up by 10% per LevelNumber and truncated
        // by the int cast. LevelNumber 5 gives 30 * 1.5 = 45, shown as X45.
        m_JiangLiJinBi[0].text = "X"+(int)(30 * (1f + PlayerProperties.ppts.LevelNumber * 0.1f));
        m_JiangLiJinBi[1].text = "X" + (int)(30 * (1f + PlayerProperties.ppts.LevelNumber * 0.1f));
        m_JiangLiJinBi[2].text = "X" + (int)(30 * (1f + PlayerProperties.ppts.LevelNumber * 0.1f));
    }
    public void SetNameInfo(string info)
    {
        m_nameInfoLabel.text = info;
    }


    public void SetConsumptionInfo(string info)
    {
        m_consumptionInfoLabel.text = info;
    }

    /// <summary>
    /// Zero or a negative number hides every star. Otherwise, stars below number are scheduled
    /// through CoroutineManager to appear at 0.5, 1 and 1.5 seconds, and the rest are hidden at
    /// once; values above 3 act like 3. Stars being shown are not hidden first, which is why Open
    /// calls this with 0 before the real count.
    /// </summary>
    public void SetStarsNumber(int number)
    {
        Debug.Log("SetStarsNumber" + number);
        if (number == 0)
        {
            for (int i = 0; i < m_stars.Length; i++)
            {
                Debug.Log(m_stars[i].name);
                m_stars[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < m_stars.Length; i++)
            {
                if (i < number)
                {
                    Debug.Log(m_stars[i].name);
                    if (i == 0)
                    {
                        CoroutineManager.CreatePauseCoroutine(0.5f, () => { PlayStar(0); });
                    }if(i == 1)
                    {
                        CoroutineManager.CreatePauseCoroutine(1f, () => { PlayStar(1); });
                    }if(i == 2)
                    {
                        CoroutineManager.CreatePauseCoroutine(1.5f, () => { PlayStar(2); });
                    }
                }else
                {
                    m_stars[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Marks the first number rewards complete and the rest incomplete; 0 or a negative value
    /// clears all three. Example: 2 marks rewards 0 and 1 and clears reward 2.
    /// </summary>
    public void SetRewardNumber(int number)
    {
        if (number == 0)
        {
            for (int i = 0; i < m_stars.Length; i++)
            {
                m_reward[i].SetComplete(false);
            }
        }
        else
        {
            for (int i = 0; i < m_stars.Length; i++)
            {
                if (i < number)
                {
                    m_reward[i].SetComplete(true);
                }
                else
                {
                    m_reward[i].SetComplete(false);
                }
            }
        }
    }
    /// <summary>
    /// Uses the same delay rule as SetStarsNumber, index * 0.5 + 0.5 seconds, so index 2 waits 1.5
    /// seconds.
    /// </summary>
    IEnumerator WaitPlayStar(int index)
    {
        yield return new WaitForSeconds(index * 0.5f+ 0.5f);
        if (m_stars != null)
        {
            m_stars[index].gameObject.SetActive(true);
            m_stars[index].Play();
        }       
    }
    /// <summary>
    /// Activates the star before playing it, because hidden stars are kept inactive.
    /// </summary>
    void PlayStar(int index)
    {
        if (m_stars != null)
        {
            m_stars[index].gameObject.SetActive(true);
            m_stars[index].Play();
        }
    }

    public override void OnCreate()
    {
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        m_windowName = dic["biaoti"].GetComponent<UISprite>();
        m_line1 = dic["caidai1"].GetComponent<UISprite>();
        m_line2 = dic["caidai2"].GetComponent<UISprite>();
        m_nameLabel = dic["nameLabel"].GetComponent<UILabel>();
        m_nameInfoLabel = dic["nameInfo"].GetComponent<UILabel>();
        m_consumptionLabel = dic["TiliNameLabel"].GetComponent<UILabel>();
        m_consumptionSprite = dic["TiliSprite"].GetComponent<UISprite>();
        m_consumptionInfoLabel = dic["TiliInfoLabel"].GetComponent<UILabel>();
        m_stars[0] = dic["xing1"].GetComponent<UISpriteAnimation>();
        m_stars[1] = dic["xing2"].GetComponent<UISpriteAnimation>();
        m_stars[2] = dic["xing3"].GetComponent<UISpriteAnimation>();

        // Each Reward pairs a money label with its completion sprite, found by scene name.
        m_reward[0] = new Reward(dic, "moneyLabel1", "dacheng1");
        m_reward[1] = new Reward(dic, "moneyLabel2", "dacheng2");
        m_reward[2] = new Reward(dic, "moneyLabel3", "dacheng3");

        // Created here because the field starts null; the three labels are filled further down.
        m_JiangLiJinBi = new UILabel[3];

        m_button1 = dic["Button1"].GetComponent<UIButton>();
        m_button1Label = dic["Button1Label"].GetComponent<UILabel>();
        m_vipButton = dic["VIPButton"].GetComponent<UIButton>();

        // After the BattleLevel guide is passed, this forwards to OnClickVipButton. Before that,
        // it opens the shared tip with SetShoufei(false) and an informational message.
        m_vipButton.onClick.Add(new EventDelegate(() =>
        {
            if (GuidesData.getSingleton().GetGuidesScript(GuidesState.BattleLevel).m_isThrough)
            {
                PlayerProperties.ppts.OnClickVipButton();
            }else
            {
                PlayerProperties.ppts.m_chooseTip.Open();
                PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                PlayerProperties.ppts.m_chooseTip.SetLabelText("通过第二关，即可开启此功能");
            }
        }));

        m_button2 = dic["Button2"].GetComponent<UIButton>();
        m_button2Label = dic["Button2Label"].GetComponent<UILabel>();

        m_JiangLiJinBi[0] = dic["jinbi1"].GetComponent<UILabel>();
        m_JiangLiJinBi[1] = dic["jinbi2"].GetComponent<UILabel>();
        m_JiangLiJinBi[2] = dic["jinbi3"].GetComponent<UILabel>();

        m_zuanshi = dic["zuanshi"].GetComponent<UISprite>();
    }

    private void OnClickCloseButton()
    {
        Close();
    }


    /// <summary>
    /// Pairs one reward's money label with its completion mark; the constructor throws
    /// KeyNotFoundException if either name is missing from dic.
    /// </summary>
    public class Reward
    {
        public UILabel m_moneyNumber;
        public UISprite m_complete;
        public Reward(Dictionary<string, GameObject> dic,string moneyNumberObjName, string completeObjName)
        {
            m_moneyNumber = dic[moneyNumberObjName].GetComponent<UILabel>();
            m_complete = dic[completeObjName].GetComponent<UISprite>();

        }

        public void SetMoneyNumber(int number)
        {
            m_moneyNumber.text = "X" + number;
        }

        /// <summary>
        /// Switches between two sprite names to show the reward as done or not done.
        /// </summary>
        public void SetComplete(bool ok)
        {
            m_complete.spriteName = ok ? "wancheng" : "meiwancheng";
        }

    }
}
