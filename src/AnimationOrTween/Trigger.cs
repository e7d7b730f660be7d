namespace AnimationOrTween
{
	/// <summary>
	/// Tween the object when something happens.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Members have no set numbers, so inserting one shifts every later value.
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
