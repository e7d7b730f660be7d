/*
 * Rescales a GUITexture's pixel inset and a GUIText's pixel offset once on Awake by
 * GlobalDefine.screenScale. Each axis uses its own factor.
 */
using UnityEngine;

public class GUITextureScaler : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		if (GetComponent<GUITexture>() != null) {
			// For example, an inset of (10, 20, 100, 50) with a scale of (2, 1.5) becomes (20, 30,
			// 200, 75).
			float newX = (GetComponent<GUITexture>().pixelInset.x * GlobalDefine.screenScale.x);
			float newY = (GetComponent<GUITexture>().pixelInset.y * GlobalDefine.screenScale.y);
			float newWidth = (GetComponent<GUITexture>().pixelInset.width * GlobalDefine.screenScale.x);
			float newHeight = (GetComponent<GUITexture>().pixelInset.height * GlobalDefine.screenScale.y);
			GetComponent<GUITexture>().pixelInset = new Rect(newX, newY, newWidth, newHeight);
		}
		if (GetComponent<GUIText>() != null) {
			// For text, only the offset moves; the font size is not scaled here.
			float newX = (GetComponent<GUIText>().pixelOffset.x * GlobalDefine.screenScale.x);
			float newY = (GetComponent<GUIText>().pixelOffset.y * GlobalDefine.screenScale.y);
			GetComponent<GUIText>().pixelOffset = new Vector2(newX, newY);
		}
	}
}
