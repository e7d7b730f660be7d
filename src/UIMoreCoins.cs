using UnityEngine;

public class UIMoreCoins : UIBase {
	public static bool isFreeze;	// while set, Escape does not leave the more-coins window

	public void onShow () {
		gameObject.SetActive(true);
	}

	public void onHide () {
		gameObject.SetActive(false);
	}
}
