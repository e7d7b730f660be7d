using UnityEngine;

public class GlobalDefine {
	/// <summary>
	/// Screen size over the design size, 480 x 800.
	/// </summary>
	public static Vector2 screenScale {
		get { return new Vector2(Screen.width / 480f, Screen.height / 800f); }
	}
}
