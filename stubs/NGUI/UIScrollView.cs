// Stand-in for NGUI's UIScrollView: ResetPosition puts the content back to its top.
using UnityEngine;

public class UIScrollView : MonoBehaviour {
	public void ResetPosition() {
		transform.localPosition = Vector3.zero;
	}
}
