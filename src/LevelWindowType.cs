/// <summary>
/// The level types that the level guide events carry.
/// </summary>
public class LevelWindowType
{
    public const int COLLECTLEVEL = 1;
    public const int BATTLELEVEL = 2;
    public const int MOTHERLEVELSTATE = 3;
    public const int GIANTRUBBERDUCKLEVELSTATE = 4;
}
