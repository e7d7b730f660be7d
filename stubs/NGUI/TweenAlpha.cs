// Stand-in for NGUI's TweenAlpha: tweens the alpha of the widget on the same object.
using UnityEngine;

public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;
	public float value = 1f;

	protected override void Apply(float factor) {
		value = from + (to - from) * factor;
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) {
			Color c = widget.color;
			c.a = value;
			widget.color = c;
		}
	}
}
