/// <summary>
/// Values are implicit ordinals, so inserting an entry shifts every later value; add new ones at
/// the end.
/// </summary>
public enum LocalMessageType{
	CC_GUIDE_CLICK_OPEN_STARTGAME,		//开始游戏指引
	CC_GUIDE_CLICK_CLOSE_STARTGAME,		//开始游戏指引
	CC_GUIDE_CLICK_OPEN_COLLECTLEVEL,	//收集标杆指引
	CC_GUIDE_CLICK_OPEN_BATTLELEVEL,	//战斗标杆指引
	
	CC_GUIDE_CLICK_CLOSE_LEVEL,			//关闭标杆指引
	CC_GUIDE_CLICK_OPEN_CHALLENGE,		//复活界面的挑战
	CC_GUIDE_CLICK_CLOSE_CHALLENGE,		//复活界面的挑战
	CC_GUIDE_CLICK_OPEN_NEXT,			//挑战界面的下一场
	
	CC_GUIDE_CLICK_CLOSE_NEXT,			//挑战界面的下一场    -->奖励界面不要指引
	CC_GUIDE_CLICK_OPEN_REVIVAL,		//打开复活界面
	CC_GUIDE_CLICK_CLOSE_REVIVAL,		//复活界面的复活
	CC_GUIDE_CLICK_OPEN_UPGRADE,		//打开升级界面
	
	CC_GUIDE_CLICK_CLOSE_UPGRADE,		//升级界面的超频
	CC_GUIDE_CLICK_OPEN_FREEUPGRADE,	//再来一次刷新
	CC_GUIDE_CLICK_CLOSE_FREEUPGRADE,	//再来一次关闭
	CC_GUIDE_CLICK_OPEN_RETURN,			//GuidesState.ReturnState
	
	/// <summary>
	/// OPEN and CLOSE pairs open and close the same guide step.
	/// </summary>
	CC_GUIDE_CLICK_CLOSE_RETURN,		//GuidesState.ReturnState
	CC_GUIDE_CLICK_OPEN_LEVEL

}
