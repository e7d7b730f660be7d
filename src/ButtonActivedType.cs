/// <summary>
/// Ways a button may react when actived; None, value zero, is the default.
/// </summary>
public enum ButtonActivedType
{
	None,
	ChangeScale,
	ChangeColor,
	ChangeTexture,
	Animated,
	Extend
}
