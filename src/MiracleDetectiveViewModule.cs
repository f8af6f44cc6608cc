/*
 * Runs a gem-priced draw screen. OnCreate looks up the scene objects by name, rolls an initial
 * display of eight random item icons with counts, and hands the same icon and position arrays to
 * the MiracleLotteryRun component MLR. The continue button only opens the shared m_chooseTip and
 * registers Open as its callback, so the 156-gem charge and the new roll happen in Open when that
 * callback fires. Open rerolls the eight icons and passes each one to H_BuyDaoJu. It then asks
 * GetBrideName which bride fragment to add, and raises that bride's level once its fragments reach
 * 4. With fewer than 156 gems, Open shows a shop prompt instead of the screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleDetectiveViewModule : ViewModule
{
    /// <summary>
    /// Scene objects keyed by name; every key read in OnCreate must exist, or the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<string, GameObject> m_dic;
    /// <summary>
    /// These arrays are indexed 1 to 8 to match the icon1..icon8 and Nember1..Nember8 object names,
    /// so index 0 is never filled.
    /// </summary>
    private UISprite[] iconSprite;
    private UILabel[] iconLabel;
    private int[] iconNember;
    private GameObject grid;
    private Vector3[] gridPosition;
    private MiracleLotteryRun MLR;
    private TweenScale m_lotteryIcon;

    private static Dictionary<string, int> df;

    public MiracleDetectiveViewModule(string path) : base(path)
   

    {
    }
    public override void OnCreate()
    {
        m_dic = ViewTool.collectAllGameObjects(LocalObject);
        m_dic["continueButton"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickContinueButton));
        m_dic["yesButton"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickMiracleButton));
        MLR = m_dic["Run"].GetComponent<MiracleLotteryRun>();
        m_lotteryIcon = m_dic["LotteryIcon"].GetComponent<TweenScale>();
        grid = m_dic["grid"];
        iconSprite = new UISprite[9];
        iconLabel = new UILabel[9];
        iconNember = new int[9];
        // Integer Random.Range excludes its upper bound, so r is always a valid name index and
        // each count is 1, 2 or 3. Unlike the roll in Open, this one only sets the display and
        // records nothing on the player.
        for (int i = 1; i < 9; i++)
        {
            int r = UnityEngine.Random.Range(0, FalseDataManager.m_miracleDetectiveNames.Length);
            iconSprite[i] = m_dic["icon" + i].GetComponent<UISprite>();
            iconSprite[i].spriteName = FalseDataManager.m_miracleDetectiveNames[r];
            iconNember[i] = UnityEngine.Random.Range(1, 4);
            iconLabel[i] = m_dic["Nember" + i].GetComponent<UILabel>();
            iconLabel[i].text = "X" + iconNember[i];
        }
        // Eight zero vectors; nothing in this class fills them before they are handed to MLR.
        gridPosition = new Vector3[8];
        // MLR gets references to these arrays, so later sprite changes made through iconSprite in
        // Open are visible to it without reassigning.
        MLR.iconSprite = iconSprite;
        MLR.gridPosition = gridPosition;
        MLR.RunDongHua = false;
        MLR.grid = grid;
    }
    public override void Open()
    {
        // The price is checked and taken before base.Open. A player with 155 gems never sees the
        // screen and gets the shop prompt below instead.
        if(PlayerProperties.ppts.Gem >= 156)
        {
           
            PlayerProperties.ppts.Gem -= 156;
            MenuMessage.m_menuMessage.mp.SetGoldGem();
            base.Open();
            Debug.Log("刷新!!!!");
            MLR.RunDongHua = false;
            // Each grid child is shrunk to zero and its TweenScale replayed from the start. Every
            // child must carry a TweenScale, or GetComponent returns null and the call throws.
            foreach (Transform child in grid.transform)
            {
                Debug.Log(child.gameObject.name);
                child.localScale = new Vector3(0, 0, 0);
                child.GetComponent<TweenScale>().ResetToBeginning();
                child.GetComponent<TweenScale>().PlayForward();
            }
            // Same reroll as OnCreate, but here each rolled sprite name and count is also passed
            // to H_BuyDaoJu.
            for (int i = 1; i < 9; i++)
            {
                int r = UnityEngine.Random.Range(0, FalseDataManager.m_miracleDetectiveNames.Length);
                iconSprite[i].spriteName = FalseDataManager.m_miracleDetectiveNames[r];
                iconNember[i] = UnityEngine.Random.Range(1, 4);
                iconLabel[i].text = "X" + iconNember[i];
                PlayerProperties.ppts.H_BuyDaoJu(iconSprite[i].spriteName, iconNember[i]);
            }
            // An empty name means no fragment is granted and the lottery icon is hidden.
            string bridename = GetBrideName();
            if(bridename != string.Empty)
            {
                SetLotteryIcon(bridename, 2);
                PlayerProperties.ppts.H_BuyDaoJu(bridename,2);
                // Each case adds 2 fragments and writes the new total through UpBuy. Reaching 4
                // sets the level to 1 and opens m_lotteryConfirm for that bride. Example: Bride20P
                // at 2 becomes 4 and the confirm opens; at 0 it becomes 2 and nothing more
                // happens.
                switch (bridename)
                {
                    case "Bride10P":
                        PlayerProperties.ppts.Bride10P += 2;
                        PlayerProperties.ppts.UpBuy("Bride10", "碎片", PlayerProperties.ppts.Bride10P.ToString());
                        if (PlayerProperties.ppts.Bride10P >= 4)
                        {
                            PlayerProperties.ppts.UpBuy("Bride10", "等级", "1");
                            PlayerProperties.ppts.m_lotteryConfirm.Bride = bridename;
                            PlayerProperties.ppts.m_lotteryConfirm.Open();
                        }
                        break;
                    case "Bride20P":
                        PlayerProperties.ppts.Bride20P += 2;
                        PlayerProperties.ppts.UpBuy("Bride20", "碎片", PlayerProperties.ppts.Bride20P.ToString());
                        if (PlayerProperties.ppts.Bride20P >= 4)
                        {
                            PlayerProperties.ppts.UpBuy("Bride20", "等级", "1");
                            PlayerProperties.ppts.m_lotteryConfirm.Bride = bridename;
                            PlayerProperties.ppts.m_lotteryConfirm.Open();
                        }
                        break;
                    case "Bride30P":
                        PlayerProperties.ppts.Bride30P += 2;
                        PlayerProperties.ppts.UpBuy("Bride30", "碎片", PlayerProperties.ppts.Bride30P.ToString());
                        if (PlayerProperties.ppts.Bride30P >= 4)
                        {
                            PlayerProperties.ppts.UpBuy("Bride30", "等级", "1");
                            PlayerProperties.ppts.m_lotteryConfirm.Bride = bridename;
                            PlayerProperties.ppts.m_lotteryConfirm.Open();
                        }
                        break;
                    default:
                        break;
                }
                // Runs after any fragment grant, whether or not a level was reached, using the
                // current BrideID.
                LoadPlayerXML.GetBride(PlayerProperties.ppts, PlayerProperties.ppts.BrideID, false);
                MenuMessage.m_menuMessage.mp.setBrideUpDefense();
            }else
            {
                m_lotteryIcon.gameObject.SetActive(false);
            }
        }else
        {
            // The shared tip is reused with m_shopOpen as its callback, which replaces the Open
            // callback set by the continue button.
            PlayerProperties.ppts.m_chooseTip.Open();
            PlayerProperties.ppts.m_chooseTip.SetLabelText("当前钻石不足，是否跳转到商城购买。");
            PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
            PlayerProperties.ppts.m_chooseTip.m_callBack = PlayerProperties.ppts.m_shopOpen;
        }       

    }
    /// <summary>
    /// Chooses which bride's fragments to grant from BrideID and the three ratings. If the current
    /// bride's rating is 0 or less, its own fragments are chosen. Otherwise it picks the first
    /// other bride, in the order 10, 20, 30, whose rating is 0 or less. All ratings above 0, or a
    /// BrideID of None, Bride40 or any other value, returns string.Empty. Example: Bride30 with
    /// Bride30Rating 2, Bride10Rating 1 and Bride20Rating 0 gives "Bride20P".
    /// </summary>
    private string GetBrideName()
    {
        string bridename = string.Empty;
        switch (PlayerProperties.ppts.BrideID)
        {
            case Bride.None:

                break;
            case Bride.Bride10:
                bridename = "Bride10P";
                if (PlayerProperties.ppts.Bride10Rating > 0)
                {
                    if (PlayerProperties.ppts.Bride20Rating <= 0)
                    {
                        bridename = "Bride20P";
                    }
                    else if (PlayerProperties.ppts.Bride30Rating <= 0)
                    {
                        bridename = "Bride30P";
                    }
                    else
                    {
                        bridename = string.Empty;
                    }
                }

                break;
            case Bride.Bride20:
                bridename = "Bride20P";
                if (PlayerProperties.ppts.Bride20Rating > 0)
                {
                    if (PlayerProperties.ppts.Bride10Rating <= 0)
                    {
                        bridename = "Bride10P";
                    }
                    else if (PlayerProperties.ppts.Bride30Rating <= 0)
                    {
                        bridename = "Bride30P";
                    }
                    else
                    {
                        bridename = string.Empty;
                    }
                }

                break;
            case Bride.Bride30:
                bridename = "Bride30P";
                if (PlayerProperties.ppts.Bride30Rating > 0)
                {
                    if (PlayerProperties.ppts.Bride10Rating <= 0)
                    {
                        bridename = "Bride10P";
                    }
                    else if (PlayerProperties.ppts.Bride20Rating <= 0)
                    {
                        bridename = "Bride20P";
                    }
                    else
                    {
                        bridename = string.Empty;
                    }
                }
                break;
            case Bride.Bride40:                
                break;
            default:
                break;
        }
        return bridename;
    }
    /// <summary>
    /// A count of zero hides the icon. Any other count shows it, replays its scale tween from the
    /// start, sets the sprite and writes the count to the Nember9 child, which FindChild must find
    /// directly under the icon.
    /// </summary>
    public void SetLotteryIcon(string name, int number)
    {
        if(number == 0)
        {
            m_lotteryIcon.gameObject.SetActive(false);
        } else
        {
            m_lotteryIcon.gameObject.SetActive(true);
            m_lotteryIcon.ResetToBeginning();
            m_lotteryIcon.PlayForward();
            m_lotteryIcon.GetComponent<UISprite>().spriteName = name;
            m_lotteryIcon.transform.FindChild("Nember9").GetComponent<UILabel>().text = "x" + number;
        }
    }
    private void OnClickCloseButton()
    {
        Close();
    }
    /// <summary>
    /// Only prepares the confirmation tip; Open runs later through m_callBack, and that is where
    /// the gems are charged. The '#' characters in the message become line breaks.
    /// </summary>
    public void OnClickContinueButton()
    {
        Debug.Log("继续按钮！！！");
        PlayerProperties.ppts.m_chooseTip.Open();
        PlayerProperties.ppts.m_chooseTip.SetLabelText("游戏名称：加油吧新郎#道具名称：购买奇迹探险#道具价格：156钻石".Replace('#','\n'));
        PlayerProperties.ppts.m_chooseTip.SetShoufei(true);
        PlayerProperties.ppts.m_chooseTip.m_callBack = Open;


    }

    /// <summary>
    /// The yes button only closes the screen; items and fragments were already granted in Open.
    /// </summary>
    public void OnClickMiracleButton()
    {
        Close();
    }

}
