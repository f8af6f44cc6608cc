/// <summary>
/// Kind of tip shown at battle start: MOTHER at 0 or BATTLE at 1.
/// </summary>
public enum StartBattleTip{
	MOTHER,BATTLE
}
