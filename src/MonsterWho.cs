/// <summary>
/// Monster kinds, numbered by order from XiaoZhu at 0 to FeiZhu at 9.
/// </summary>
public enum MonsterWho
{
	XiaoZhu,Niao, YeZhu, BingZhu, Niu, Yang, YaZi, ZhaDanNiao, BaoZouNiao, FeiZhu,
}
