// Stand-in for NGUI's UIGrid: lays its active children out in a column.
using UnityEngine;

public class UIGrid : MonoBehaviour {
	public float cellHeight = 100f;

	public void Reposition() {
		int row = 0;
		int count = transform.GetChildCount();
		for (int i = 0; i < count; i++) {
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf) {
				continue;
			}
			child.localPosition = new Vector3(0f, -row * cellHeight, 0f);
			row++;
		}
	}
}
