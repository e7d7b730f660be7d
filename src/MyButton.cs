using UnityEngine;

/// <summary>
/// A button on a GUITexture. MyButtonContainer hands it the methods that draw each look; they take
/// a button id that none of them reads, so 0 is passed.
/// </summary>
public class MyButton : MonoBehaviour {
	public delegate void ButtonMethod(int id);

	public ButtonState state;
	public Vector2 activedScale = new Vector2(1, 1);	// the parts' scale while pressed
	public Color activedColor = Color.gray;				// the parts' colour while pressed
	public Color normalColor = Color.white;
	public bool isClick;								// set on release, cleared by the reader

	public ButtonMethod normalMethod;
	public ButtonMethod activedMethod;
	public ButtonMethod disableMethod;

	private bool isPressed;
	private bool isDisabled;

	void Update () {
		// A disabled button only shows its disabled look and drops a press; enabled again, it shows
		// its normal look.
		if (state == ButtonState.Disable) {
			isPressed = false;
			isDisabled = true;
			disableMethod(0);
			return;
		}
		if (isDisabled) {
			isDisabled = false;
			normalMethod(0);
		}
		if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
			isPressed = true;
			activedMethod(0);
		}
		// The release counts as a click wherever the mouse is.
		if (Input.GetMouseButtonUp(0) && isPressed) {
			isPressed = false;
			normalMethod(0);
			isClick = true;
		}
	}
}
