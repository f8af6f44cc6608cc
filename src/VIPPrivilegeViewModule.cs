/*
 * Shows the VIP panel. On open it picks the visible action buttons from m_buttonState and sets the
 * claim label from the player's daily claim flag. It then fills the icon, four reward slots and
 * five privilege rows from the VIP model row whose id is the level's enum value. Those widgets
 * also act as state: claiming reads the reward sprite names, amounts and counts back from them, so
 * the panel must be opened and filled before a claim. Each click opens the shared choose-tip
 * dialog with a message, and paid actions also store a payment callback on it.
 */
using UnityEngine;
using LocalModels.Bean;
using System.Collections.Generic;
using LocalModels;

/// <summary>
/// m_levelState selects the model row and the icon, and m_buttonState selects the visible buttons;
/// both are read only on Open or on a click, so callers set them before opening.
/// </summary>
public class VIPPrivilegeViewModule : ViewModule {
    private UIButton m_yesButton;
    private UIButton m_closeButton;
    private UILabel m_yesLabel;
    private UIButton m_receiveButton;
    private UILabel m_receiveLabel;
    private UIButton m_buyButton;

    private VIPRewardScript[] m_vipRewards;
    private VIPPrivilegeScript[] m_privileges;
    private VIPIconScript m_icon;

    /// <summary>
    /// YellowGold has the value 1, which is also the VIP model id that SetVIPLevel looks up.
    /// </summary>
    public VIPLevelState m_levelState = VIPLevelState.YellowGold;
    public VIPButtonState m_buttonState;
    public VIPReceiveState m_receiveState;

    public VIPPrivilegeViewModule(string path) : base(path) { }

    public override void OnCreate() {
        // Maps child object names to GameObjects; each Dictionary indexer below throws
        // KeyNotFoundException if the prefab has no child with that name, so renaming a child
        // breaks OnCreate.
        var dic = ViewTool.collectAllGameObjects(LocalObject);
        m_yesButton = dic["yes"].GetComponent<UIButton>();
        m_yesLabel = dic["yesInfo"].GetComponent<UILabel>();
        m_receiveButton = dic["receive"].GetComponent<UIButton>();
        m_receiveLabel = dic["receiveInfo"].GetComponent<UILabel>();
        m_closeButton = dic["ColosButton"].GetComponent<UIButton>();
        m_buyButton = dic["buy"].GetComponent<UIButton>();
        m_yesButton.onClick.Add(new EventDelegate(OnClickYesButton));
        // Buy and yes share one handler, which branches on m_buttonState rather than on which
        // button was pressed.
        m_buyButton.onClick.Add(new EventDelegate(OnClickYesButton));
        m_receiveButton.onClick.Add(new EventDelegate(OnReceiveButton));
        m_closeButton.onClick.Add(new EventDelegate(OnClickCloseButton));

        m_icon = new VIPIconScript(dic, "vipIcon", "vipName");

        // Slot i binds iconName(i+1) and iconNumber(i+1); SetVIPLevel and VipReceive index slots 0
        // to 3, so the size must stay 4.
        m_vipRewards = new VIPRewardScript[4];
        m_vipRewards[0] = new VIPRewardScript(dic, "iconName1", "iconNumber1");
        m_vipRewards[1] = new VIPRewardScript(dic, "iconName2", "iconNumber2");
        m_vipRewards[2] = new VIPRewardScript(dic, "iconName3", "iconNumber3");
        m_vipRewards[3] = new VIPRewardScript(dic, "iconName4", "iconNumber4");

        // SetVIPLevel fills rows 0 to 4, and VipReceive reads rows 2, 3 and 4 as counts.
        m_privileges = new VIPPrivilegeScript[5];
        m_privileges[0] = new VIPPrivilegeScript(dic, "Privilegename1", "Privilegeinfo1");
        m_privileges[1] = new VIPPrivilegeScript(dic, "Privilegename2", "Privilegeinfo2");
        m_privileges[2] = new VIPPrivilegeScript(dic, "Privilegename3", "Privilegeinfo3");
        m_privileges[3] = new VIPPrivilegeScript(dic, "Privilegename4", "Privilegeinfo4");
        m_privileges[4] = new VIPPrivilegeScript(dic, "Privilegename5", "Privilegeinfo5");

    }

    /// <summary>
    /// Buy sets the H_YellowGold1 payment item. Upgrade is refused while a daily claim is pending
    /// (LingQuVIP == 1); otherwise it picks the payment item by m_levelState. FullLevel only shows
    /// a tip.
    /// </summary>
    private void OnClickYesButton() {
        switch (m_buttonState) {
            case VIPButtonState.Buy:
                {
                    PlayerProperties.ppts.m_chooseTip.Open(); PlayerProperties.ppts.m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：VIP购买#道具价格：" + 12 + "元").Replace('#', '\n'));
                    PlayerProperties.ppts.m_chooseTip.SetShoufei(true);
                    // The payment request is stored as the dialog's callback instead of being
                    // posted here.
                    PlayerProperties.ppts.m_chooseTip.m_callBack = () => SDKListen.m_builder.PostMeunWindow(PlayerProperties.ppts.H_YellowGold1, PayIndex.VIP); 
                    break;
                }
            case VIPButtonState.FullLevel:
                {
                    PlayerProperties.ppts.m_chooseTip.Open(); PlayerProperties.ppts.m_chooseTip.SetLabelText("已经满级。");
                    PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                    PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                    break;
                }
            case VIPButtonState.Upgrade:
                {
                    if (PlayerProperties.ppts.LingQuVIP == 1)
                    {
                        PlayerProperties.ppts.m_chooseTip.Open(); PlayerProperties.ppts.m_chooseTip.SetLabelText("领取奖励后再进行升级操作。");
                        PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                        PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                    }
                    else
                    {
                        switch (m_levelState)
                        {
                            case VIPLevelState.YellowGold:
                                PlayerProperties.ppts.m_chooseTip.Open(); PlayerProperties.ppts.m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：VIP购买#道具价格：" + 12 + "元").Replace('#', '\n'));
                                PlayerProperties.ppts.m_chooseTip.SetShoufei(true);
                                PlayerProperties.ppts.m_chooseTip.m_callBack = () => SDKListen.m_builder.PostMeunWindow(PlayerProperties.ppts.H_YellowGold, PayIndex.VIP);
                                break;
                            case VIPLevelState.WhiteGold:
                                PlayerProperties.ppts.m_chooseTip.Open(); PlayerProperties.ppts.m_chooseTip.SetLabelText(("游戏名称：加油吧新郎#道具名称：VIP购买#道具价格：" + 12 + "元").Replace('#', '\n'));
                                PlayerProperties.ppts.m_chooseTip.SetShoufei(true);
                                PlayerProperties.ppts.m_chooseTip.m_callBack = () => SDKListen.m_builder.PostMeunWindow(PlayerProperties.ppts.H_WhiteGold, PayIndex.VIP);
                                break;
                            // Diamonds opens no dialog and sets no callback, so the click has no
                            // visible effect.
                            case VIPLevelState.Diamonds:
                                break;
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Flag 1 means a reward is waiting and 0 means none; both cases need PlayerVIP nonzero.
    /// Example: flag 1 with PlayerVIP 2 clears the flag, relabels the button and grants; flag 0
    /// with PlayerVIP 2 only shows the already-claimed tip. Any other flag value does nothing.
    /// </summary>
    private void OnReceiveButton() {
        switch (PlayerProperties.ppts.LingQuVIP) {
            case 1:
                {
                    if (PlayerProperties.ppts.PlayerVIP == 0)
                    {
                            PlayerProperties.ppts.m_chooseTip.Open(); PlayerProperties.ppts.m_chooseTip.SetLabelText("领取奖励需要购买VIP");
                            PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                            PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                        
                        Debug.Log("未购买VIP");
                    }
                    else
                    {
                        Debug.Log("领取成功！！！");
                        // After this, a second click takes the case 0 branch and only shows the
                        // already-claimed tip.
                        PlayerProperties.ppts.LingQuVIP = 0;
                        // The cleared flag with PlayerVIP not 0 shows "claimed".
                        SetReceiveLabel(PlayerProperties.ppts.LingQuVIP);
                        VipReceive();
                    }
                    break;
                }
            case 0:
                {
                    if (PlayerProperties.ppts.PlayerVIP == 0)
                    {
                            PlayerProperties.ppts.m_chooseTip.Open(); PlayerProperties.ppts.m_chooseTip.SetLabelText("领取奖励需要购买VIP");
                            PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                            PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                        
                        Debug.Log("未购买VIP");
                    }
                    else
                    {
                            PlayerProperties.ppts.m_chooseTip.Open(); PlayerProperties.ppts.m_chooseTip.SetLabelText("每日奖励已领取");
                            PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
                        Debug.Log("已经领取了，无操作!!!");
                    }
                    break;
                }

        }
    }

    /// <summary>
    /// False until the first Open creates LocalObject; after that it follows the object's own
    /// active flag.
    /// </summary>
    public bool IsOpen() {
        if (LocalObject == null) {
            return false;
        }
        return LocalObject.activeSelf;
    }

    /// <summary>
    /// Grants from what the panel shows: each slot's sprite name is the item key and its number
    /// label, parsed as int, is the amount. Privilege rows 2 to 4 give counts for three fixed item
    /// keys. int.Parse throws FormatException on empty or non-numeric text, so SetVIPLevel must
    /// have run first. Example: slot 0 showing "5" grants 5 of its sprite's item.
    /// </summary>
    void VipReceive() {
        for (int i = 0; i < 4; i++) {
            PlayerProperties.ppts.H_BuyDaoJu(m_vipRewards[i].GetIcon(), int.Parse(m_vipRewards[i].GetNumber()));
        }
        PlayerProperties.ppts.H_BuyDaoJu("MianFeiFuHuo", m_privileges[2].GetInfo());
        PlayerProperties.ppts.H_BuyDaoJu("MianFeiChouJiang", m_privileges[3].GetInfo());
        PlayerProperties.ppts.H_BuyDaoJu("Prop_Item_Tili", m_privileges[4].GetInfo());
        PlayerProperties.ppts.H_LingQuKey();
        PlayerProperties.ppts.OnClickVipButton();


    }

    

    private void OnClickCloseButton() {
        this.Close();
    }



    /// <summary>
    /// The base call instantiates the prefab and runs OnCreate on first use, so the widget fields
    /// exist before the three refreshes. Every Open refreshes from the current player state.
    /// </summary>
    public override void Open() {
        base.Open();
        SetYesLabel(m_buttonState);
        SetReceiveLabel(PlayerProperties.ppts.LingQuVIP);
        SetVIPLevel(this.m_levelState);
    }

    /// <summary>
    /// All three buttons are hidden first, so only the chosen state's buttons end up visible. Buy
    /// shows only the buy button, while FullLevel and Upgrade show yes and receive. Any other value
    /// leaves all three hidden.
    /// </summary>
    void SetYesLabel(VIPButtonState state) {
        m_buyButton.gameObject.SetActive(false);
        m_yesButton.gameObject.SetActive(false);
        m_receiveButton.gameObject.SetActive(false);
        switch (state) {
            case VIPButtonState.Buy:
                {
                    Debug.Log("22222222");
                    m_buyButton.gameObject.SetActive(true);
                    m_yesLabel.text = "12元 购买";
                    break;
                }
            case VIPButtonState.FullLevel:
                {
                    m_yesButton.gameObject.SetActive(true);
                    m_receiveButton.gameObject.SetActive(true);
                    m_yesLabel.text = "已满级";
                    break;
                }
            case VIPButtonState.Upgrade:
                {
                    Debug.Log("11111111");
                    m_yesButton.gameObject.SetActive(true);
                    m_receiveButton.gameObject.SetActive(true);
                    m_yesLabel.text = "12元 升级";
                    break;
                }
        }
    }

    /// <summary>
    /// Flag 1 shows the claim text. Flag 0 shows the claimed text only when PlayerVIP is nonzero
    /// and the claim text otherwise. Other values leave the label unchanged.
    /// </summary>
    void SetReceiveLabel(int claimFlag) {
        switch (claimFlag) {
            case 1:
                {
                    m_receiveLabel.text = "领 取";
                    break;
                }
            case 0:
                {
                    if (PlayerProperties.ppts.PlayerVIP == 0)
                    {
                        m_receiveLabel.text = "领 取";
                    }
                    else
                    {
                        m_receiveLabel.text = "已领取";
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// The model row comes from the argument's numeric value, but the icon switch reads
    /// m_levelState; Open passes the field, so the two agree there.
    /// </summary>
    void SetVIPLevel(VIPLevelState state) {


        // Example: WhiteGold reads the row with id 2.
        Vip_vip vip = LocalModelManager.getSingleton().GetVip_vipModelInstance().GetElementById((int)state);

        switch (m_levelState) {
            case VIPLevelState.YellowGold:
                {
                    m_icon.SetSprite("vip1");
                    // The name sprite shows unless PlayerVIP equals this level's value; for
                    // example, PlayerVIP 1 viewing YellowGold hides it.
                    if (PlayerProperties.ppts.PlayerVIP != 1)
                    {
                        m_icon.m_vipName.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_icon.m_vipName.gameObject.SetActive(false);
                    }
                    break;
                }
            case VIPLevelState.WhiteGold:
                {
                    m_icon.SetSprite("vip2");
                    if (PlayerProperties.ppts.PlayerVIP != 2)
                    {
                        m_icon.m_vipName.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_icon.m_vipName.gameObject.SetActive(false);
                    }
                    break;
                }

            case VIPLevelState.Diamonds:
                {
                    m_icon.SetSprite("vip3");
                    if (PlayerProperties.ppts.PlayerVIP != 3)
                    {
                        m_icon.m_vipName.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_icon.m_vipName.gameObject.SetActive(false);
                    }
                    break;
                }
        }
        // Each path id keys the props model, and its propsname becomes the sprite name that
        // VipReceive later reads back as the item key.
        m_vipRewards[0].SetIcon( LocalModelManager.getSingleton().GetVip_propsModelInstance().GetElementById(vip.path1).propsname);
        m_vipRewards[0].SetNumber(vip.path1number.ToString());
        m_vipRewards[1].SetIcon(LocalModelManager.getSingleton().GetVip_propsModelInstance().GetElementById(vip.path2).propsname);
        m_vipRewards[1].SetNumber(vip.path2number.ToString());
        m_vipRewards[2].SetIcon(LocalModelManager.getSingleton().GetVip_propsModelInstance().GetElementById(vip.path3).propsname);
        m_vipRewards[2].SetNumber(vip.path3number.ToString());
        m_vipRewards[3].SetIcon(LocalModelManager.getSingleton().GetVip_propsModelInstance().GetElementById(vip.path4).propsname);
        m_vipRewards[3].SetNumber(vip.path4number.ToString());

        // Rows 0 and 1 are display only; VipReceive parses rows 2 to 4 back as grant counts.
        m_privileges[0].SetInfo(vip.privilege.ToString());
        m_privileges[1].SetInfo(vip.proptime.ToString());
        m_privileges[2].SetInfo(vip.rebirthnumber.ToString());
        m_privileges[3].SetInfo(vip.lotteryfree.ToString());
        m_privileges[4].SetInfo(vip.power.ToString());

    }

    public enum VIPReceiveState {
        Yes = 0,
        No,
    }

    public enum VIPButtonState {
        Buy = 0,
        FullLevel,
        Upgrade,
    }

    /// <summary>
    /// The values are explicit because SetVIPLevel uses them as model ids and compares them with
    /// PlayerVIP.
    /// </summary>
    public enum VIPLevelState {
        YellowGold = 1,
        WhiteGold = 2,
        Diamonds = 3,
    }

    /// <summary>
    /// The sprite name and the label text are the only store of this slot's item key and amount.
    /// </summary>
    public class VIPRewardScript {
        public UILabel m_number;
        public UISprite m_icon;

        public VIPRewardScript(Dictionary<string, GameObject> dic, string iconObjName, string numberObjName) {
            this.m_icon = dic[iconObjName].GetComponent<UISprite>();
            this.m_number = dic[numberObjName].GetComponent<UILabel>();
        }

        public void SetIcon(string icon) {

            this.m_icon.spriteName = icon;


        }
        public void SetNumber(string number) {
            this.m_number.text = number;
        }

        public string GetIcon() {
            return this.m_icon.spriteName;
        }
        public string GetNumber() {
            return this.m_number.text;
        }
    }

    public class VIPIconScript {
        public UISprite m_vipName;
        public UISprite m_vipSprite;

        /// <summary>
        /// The sprite object's name comes first and the name object's second; OnCreate passes
        /// vipIcon, then vipName.
        /// </summary>
        public VIPIconScript(Dictionary<string, GameObject> dic, string vipSpriteObjName, string vipNameObjName) {
            m_vipSprite = dic[vipSpriteObjName].GetComponent<UISprite>();
            m_vipName = dic[vipNameObjName].GetComponent<UISprite>();
        }

        public void SetSprite(string name) {
            m_vipSprite.spriteName = name;
        }
    }
    public class VIPPrivilegeScript {
        public UILabel m_name;
        public UILabel m_info;

        public VIPPrivilegeScript(Dictionary<string, GameObject> dic, string nameObjName, string infoObjName) {
            Debug.Log(nameObjName + "xxxxxxxxxxx" + infoObjName);
            this.m_name = dic[nameObjName].GetComponent<UILabel>();
            this.m_info = dic[infoObjName].GetComponent<UILabel>();
        }

        public void SetName(string name) {
            this.m_name.text = name;
        }

        public void SetInfo(string info) {
            Debug.Log(m_info.text);
            this.m_info.text = info;
            Debug.Log(m_info.text);
        }
        /// <summary>
        /// Throws FormatException when the label text is not an integer, for example before SetInfo
        /// has run.
        /// </summary>
        public int GetInfo() {
            return int.Parse(m_info.text);
        }
    }

}
