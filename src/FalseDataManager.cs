/// <summary>
/// Static pools of sprite names shared across views; LuckyDetectiveViewModule draws a random entry
/// from m_luckyDetectiveNames for both its icon and the item it passes on.
/// </summary>
public class FalseDataManager
{
    public static int m_miracleCount=1 ;
    public static string[] m_luckyDetectiveNames = new string[] { 
        "Props_Skill_Magnet",
        "Props_Skill_Shield",
        "Props_Skill_Gold",
        "Props_Pkill_Speed" };
    public static string[] m_miracleDetectiveNames = new string[] { 
        "Props_Pkill_Speed",
        "Props_Skill_Doubleattack",
        "Props_Skill_Gold",
        "Props_Skill_Magnet",
        "Props_Skill_Shield",
        "Props_Skill_SkillSkillSkill" };
}
