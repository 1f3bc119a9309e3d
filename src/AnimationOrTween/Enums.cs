namespace AnimationOrTween
{
	/// <summary>
	/// Whether the target gets disabled once the animation (or the tween) finishes in a given direction.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Numbers match Direction, so forward is 1 and reverse is -1.
		/// </summary>
		DoNotDisable = 0,
		DisableAfterForward = 1,
		DisableAfterReverse = -1,
	}

	/// <summary>
	/// What to do if the tweener is disabled (by default) and the direction is set to "forward".
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Applies when the target is disabled and play goes forward.
		/// </summary>
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// Which direction to play the animation (or the tween).
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the direction; zero flips from the current direction.
		/// </summary>
		Reverse = -1,
		Toggle  =  0,
		Forward =  1,
	}

	/// <summary>
	/// Which method of interaction will trigger the animation.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The True and False forms fire only on that state of the event.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
