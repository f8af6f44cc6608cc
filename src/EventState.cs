/// <summary>
/// The play screen's names for the guide event ids (cast to int); the values are LocalMessageType's.
/// </summary>
public enum EventState
{
    UPCLEARANCE = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_NEXT,
    UPPOINTSGOLD = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_NEXT,
    UPFAILUREPROBABILITY = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_REVIVAL,
    UPREVIVE = (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_REVIVAL,
}
