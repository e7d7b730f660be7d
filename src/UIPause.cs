/*
 * The pause screen, shown or hidden by toggling its object's active flag.
 */
using UnityEngine;

public class UIPause : UIBase {
	public void show () {
		gameObject.SetActive(true);
	}

	public void hide () {
		gameObject.SetActive(false);
	}
}
