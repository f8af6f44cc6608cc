/// <summary>
/// Holds the button captions that SkillTipViewModule compares by value to choose each click
/// handler.
/// </summary>
public class SkillButtonStyle
{
	public static string REFUSE = "残忍拒绝";
	public static string SUMMON = "召唤";
	public static string DETERMINE = "确定";
	public static string CANCEL = "取消";
	public static string ADVANCED = "进阶";
	public static string UPGRADE = "升级";
}
