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
		// Hides itself once the tweens InitAwake found have finished; without tweens, at its first
		// frame.
		if (!isPlaying(TweenAp) && !isPlaying(TweenPs) && !isPlaying(TweenSs)) {
			gameObject.SetActive(false);
		}
	}

	private bool isPlaying (UITweener[] tweens) {
		foreach (UITweener tween in tweens) {
			if (tween.enabled) return true;
		}
		return false;
	}
}
