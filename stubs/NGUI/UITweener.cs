// Stand-in for NGUI's UITweener: runs a factor 0..1 over `duration` in Update, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;

	// 0 at the start of the tween, 1 at its end.
	public float tweenFactor;

	private bool forward = true;

	public void ResetToBeginning() {
		tweenFactor = forward ? 0f : 1f;
		Apply(tweenFactor);
	}

	public void PlayForward() {
		forward = true;
		enabled = true;
	}

	public void PlayReverse() {
		forward = false;
		enabled = true;
	}

	protected virtual void Update() {
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		tweenFactor = Mathf.Clamp(tweenFactor + (forward ? step : -step), 0f, 1f);
		Apply(tweenFactor);
		if ((forward && tweenFactor >= 1f) || (!forward && tweenFactor <= 0f)) {
			enabled = false;
		}
	}

	// Sets the tweened value for a factor 0..1.
	protected abstract void Apply(float factor);
}
