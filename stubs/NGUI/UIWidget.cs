// Stand-in for NGUI's UIWidget: the base of labels and sprites, holding their colour.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = Color.white;
}
