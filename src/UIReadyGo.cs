using UnityEngine;

public class UIReadyGo : UIBase {
	void Awake () {
		InitAwake();
	}

	public void show () {
		gameObject.SetActive(true);
		PlayAni();
		AudioController.playSound(AudioName.ReadyGo);
	}

	void Update () {
		// Hides itself once its tweens have finished; without tweens, at its first frame.
		foreach (UITweener tween in GetComponentsInChildren<UITweener>()) {
			if (tween.enabled) return;
		}
		gameObject.SetActive(false);
	}
}
