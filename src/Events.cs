/// <summary>
/// The run scene's name for the in-run tip's event id; the value is LocalMessageType's.
/// </summary>
public enum Events
{
    XINSHOUTIHSI = (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_LEVEL,
}
