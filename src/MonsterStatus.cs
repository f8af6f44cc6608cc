using UnityEngine;
/// <summary>
/// Run is first, so it is the default status for an unset field.
/// </summary>
public enum MonsterStatus
{
    Run, // Idle and move(run)
    Hit,   //hit(碰撞）debuff
    ATK,// Attack		
	Die,   // Die
    Blow,
}
