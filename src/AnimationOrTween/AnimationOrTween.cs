namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the animation will play in -- forward (animation moves toward the end) or reverse.
	/// It's more effective to think of your animation as always playing in reverse (end to beginning), and then Forward being the reverse of it.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the play direction, so code can multiply by it or negate it to reverse.
		/// </summary>
		Reverse = -1, // Animation.Sample() is not supported, and animation.wrapMode isn't looped, when animation plays backwards.
		/// <summary>
		/// Zero means no fixed direction; it flips whichever way the tween last played.
		/// </summary>
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Operation to perform when the tween finishes playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values mirror Direction, so each one can be compared with the direction that just
		/// finished playing.
		/// </summary>
		DisableAfterReverse = -1,
		/// <summary>
		/// Zero means the object is never disabled after the tween ends.
		/// </summary>
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Operation to perform when the tween is enabled again.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Zero is the default when no enable behaviour is set.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// On which action it will trigger and play the tweens
	/// </summary>

	public enum Trigger
	{
		OnClick,			// Mouse down, then mouse up while the mouse is still hovering over the object, within 1 sec
		OnHover,			// Mouse hover
		OnPress,			// Mouse or touch press
		/// <summary>
		/// The True and False variants fire only on one value of the bool state, unlike the plain
		/// triggers.
		/// </summary>
		OnHoverTrue,		// Mouse hover (bool)
		OnHoverFalse,		// Mouse hover (bool)
		OnPressTrue,		// Mouse or touch press (bool)
		OnPressFalse,		// Mouse or touch press (bool)
		OnActivate,			// Toggle active state -- tweens all children regardless of their state
		OnActivateTrue,		// Toggle active state -- tweens all children regardless of their state (bool)
		OnActivateFalse,	// Toggle active state -- tweens all children regardless of their state (bool)
		OnDoubleClick,		// Mouse down, then mouse up while the mouse is still hovering over the object, within 1 sec
		OnSelect,			// When the object becomes selected
		OnSelectTrue,		// When the object becomes selected (bool)
		OnSelectFalse,		// When the object becomes selected (bool)
	}
}
