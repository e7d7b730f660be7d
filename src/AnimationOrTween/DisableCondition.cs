namespace AnimationOrTween
{
	/// <summary>
	/// What to do with the target when the animation finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches the Direction that triggers disabling.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
    }
}
