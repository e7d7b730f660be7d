/// <summary>
/// Global settings, made on first use.
/// </summary>
public class X_Global {
	private static X_Global instance;

	public int TrackNum = 3;	// number of lanes

	public static X_Global Instance {
		get {
			if (instance == null) instance = new X_Global();
			return instance;
		}
	}
}
