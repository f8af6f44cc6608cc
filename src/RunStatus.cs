/// <summary>
/// Run movement states, with None at 0 as the default value.
/// </summary>
public enum RunStatus {
	None,Left,Right,Glide
}
