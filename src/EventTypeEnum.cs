/// <summary>
/// The menu's names for the guide event ids (passed as int); the values are LocalMessageType's.
/// </summary>
public class EventTypeEnum
{
    public const int EVENT_SETMENU1 = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_STARTGAME;
    public const int EVENT_SHOWMENU2 = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_STARTGAME;
    public const int EVENT_SHOWGUANKA = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_COLLECTLEVEL;
    public const int OPEN_TILI_BUTTON = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_BATTLELEVEL;
    public const int EVENT_CHOOSEGUANKA = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_LEVEL;
    public const int EVENT_SHOWGUANKA2 = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_CHALLENGE;
    public const int EVENT_HIDEALL = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_CHALLENGE;
    public const int EVENT_HIDEGUANKA_LINGQU = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_UPGRADE;
    public const int EVENT_HIDEMENU_NEEDOPENEQUITP = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_UPGRADE;
    public const int EVENT_CLICK_HERO_LEVEL_UP_BUTTON = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_FREEUPGRADE;
    public const int EVENT_HEROLEVEL_CLICKUP = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_FREEUPGRADE;
    public const int EVENT_HEROLEVEL_UP_RESULT = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_RETURN;
    public const int EVENT_SHOWMENU = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_RETURN;
}
