/// <summary>
/// Guide stages a player can be in, with Null at 0 as the default value.
/// </summary>
public enum GuidesState {
	Null,StartGame,CollectLevel,BattleLevel,Revival,Strengthen,ReturnState,MotherLevelState,GiantRubberDuckLevelState
}
