/// <summary>
/// The guide event ids under the names the guide modules use; the values are LocalMessageType's.
/// </summary>
public class EventId
{
    public const int CC_GUIDE_CLICK_OPEN_STARTGAME = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_STARTGAME;
    public const int CC_GUIDE_CLICK_CLOSE_STARTGAME = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_STARTGAME;
    public const int CC_GUIDE_CLICK_OPEN_COLLECTLEVEL = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_COLLECTLEVEL;
    public const int CC_GUIDE_CLICK_CLOSE_LEVEL = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_LEVEL;
    public const int CC_GUIDE_CLICK_OPEN_CHALLENGE = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_CHALLENGE;
    public const int CC_GUIDE_CLICK_CLOSE_CHALLENGE = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_CHALLENGE;
    public const int CC_GUIDE_CLICK_OPEN_NEXT = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_NEXT;
    public const int CC_GUIDE_CLICK_CLOSE_NEXT = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_NEXT;
    public const int CC_GUIDE_CLICK_OPEN_REVIVAL = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_REVIVAL;
    public const int CC_GUIDE_CLICK_CLOSE_REVIVAL = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_REVIVAL;
    public const int CC_GUIDE_CLICK_OPEN_UPGRADE = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_UPGRADE;
    public const int CC_GUIDE_CLICK_CLOSE_UPGRADE = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_UPGRADE;
    public const int CC_GUIDE_CLICK_OPEN_FREEUPGRADE = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_FREEUPGRADE;
    public const int CC_GUIDE_CLICK_CLOSE_FREEUPGRADE = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_FREEUPGRADE;
    public const int CC_GUIDE_CLICK_OPEN_RETURN = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_RETURN;
    public const int CC_GUIDE_CLICK_CLOSE_RETURN = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_RETURN;
}
