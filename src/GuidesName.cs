/// <summary>
/// The names the guide modules register under with GuideManager.
/// </summary>
public class GuidesName
{
    public const string CLICKSTARTGAME = "ClickStartGame";
    public const string COLLECTLEVEL = "CollectLevel";
    public const string BATTLELEVEL = "BattleLevel";
    public const string CHALLENGE = "Challenge";
    public const string NEXT = "Next";
    public const string REVIVAL = "Revival";
    public const string UPGRADE = "Upgrade";
    public const string FREEUPGRADE = "FreeUpgrade";
    public const string RETURN = "Return";
    public const string LEVEL = "Level";
}
