/// <summary>
/// Three info kinds with explicit values zero through two; BW_INFO is the default.
/// </summary>
public enum BW_INFO_TYPE
{
	BW_INFO = 0x00,
	BW_INFO_PRINTER = 0x01,
	BW_INFO_CAMERA = 0x02,
}
