/*
 * The main menu screen; show activates it, and GameController.Start calls it.
 */
using UnityEngine;

public class UIMainMenu : UIBase {
	public void show () {
		gameObject.SetActive(true);
	}
}
