namespace AnimationOrTween
{
	/// <summary>
	/// Behavior to use if the tween is disabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// The values are explicit, so reordering keeps stored settings.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
