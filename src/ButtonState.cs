/// <summary>
/// Three button states numbered zero to two in order; Normal is the default.
/// </summary>
public enum ButtonState
{
	Normal,
	Disable,
	Actived
}
