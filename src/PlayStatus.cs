/// <summary>
/// Play phases (Parkour, Fighting and Boss) plus four named transitions between them.
/// </summary>
public enum PlayStatus{
	Parkour,Fighting,Boss,ParkourToFighting,ParkourToBoss,BossToParkour,FightingToParkour
}
