using UnityEngine;

public class UIReadyGo : UIBase {
	public void show () {
		gameObject.SetActive(true);
		AudioController.playSound(AudioName.ReadyGo);
	}
}
