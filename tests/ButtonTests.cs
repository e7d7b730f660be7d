/*
 * Drives MyButtonContainer with the host's mouse and touch input, then checks how its parts look
 * and whether isClick is set. make fills the fields while the root is inactive and activates it
 * last, so the component's start-up code sees them. The two GUITexture children it adds end up in
 * childrenObject, replacing the empty array set first.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : GameTest {
	MyButtonContainer make(ButtonActivedType type) {
		GameObject root = new GameObject("c");
		root.SetActive(false);
		MyButtonContainer c = root.AddComponent<MyButtonContainer>();
		c.activedType = type;
		c.childrenObject = new GameObject[0];
		for (int i = 0; i < 2; i++) {
			new GameObject("part").AddComponent<GUITexture>().transform.parent = root.transform;
		}
		c.btMain = new GameObject("bt").AddComponent<MyButton>();
		// The 100 x 50 inset is the hit area: (10,10) is inside it, while (200,10) and (300,300)
		// are outside.
		c.btMain.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
		// The pressed scale comes from activedScale and not from this zero scale.
		c.btMain.transform.localScale = Vector3.zero;
		c.btMain.activedScale = new Vector2(1.2f, 1.3f);
		root.SetActive(true);
		return c;
	}

	void press(Vector2 down, Vector2 up) {
		Host.MouseDown(down);
		Host.Step(frame);
		Host.MouseUp(up);
		Host.Step(frame);
	}

	void looks(MyButtonContainer c, Color colour) {
		Assert.All(c.childrenObject, p => Assert.Equal(colour, p.GetComponent<GUITexture>().color));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PressScalesPartsReleaseHidesThemAndClicks(bool touch) {
		MyButtonContainer c = make(ButtonActivedType.ChangeScale);
		if (touch) {
			Host.SetPlatform(RuntimePlatform.Android);
			Host.Touch(new Vector2(10, 10), TouchPhase.Began);
		} else {
			Host.MouseDown(new Vector2(10, 10));
		}
		Host.Step(frame);
		Assert.Equal(2, c.childrenObject.Length);
		Assert.All(c.childrenObject, p => Assert.Equal((1.2f, 1.3f, 1f), (p.transform.localScale.x, p.transform.localScale.y, p.transform.localScale.z)));
		Assert.False(c.isClick);
		if (touch) {
			// The release is far outside the inset, yet it still clicks because the press began
			// inside; the parts are then hidden with a y scale of 0.
			Host.Touch(new Vector2(300, 300), TouchPhase.Ended);
		} else {
			Host.MouseUp(new Vector2(300, 300));
		}
		Host.Step(frame);
		Assert.All(c.childrenObject, p => Assert.Equal(0, p.transform.localScale.y));
		Assert.True(c.isClick);
	}

	[Fact]
	public void ColourButtonMissedPressAndDisabledLook() {
		MyButtonContainer c = make(ButtonActivedType.ChangeColor);
		Color start = c.transform.GetChild(0).GetComponent<GUITexture>().color;
		// A press that starts outside does not click even when released inside, and the colour
		// stays unchanged.
		press(new Vector2(200, 10), new Vector2(10, 10));
		Assert.False(c.isClick);
		looks(c, start);
		Host.MouseDown(new Vector2(10, 10));
		Host.Step(frame);
		// Parts turn gray while held and white on release.
		looks(c, Color.gray);
		Host.MouseUp(new Vector2(10, 10));
		Host.Step(frame);
		looks(c, Color.white);
		// isClick stays set after a click until it is cleared here.
		c.isClick = false;
		// A disabled button looks gray and does not click.
		c.btMain.state = ButtonState.Disable;
		press(new Vector2(10, 10), new Vector2(10, 10));
		looks(c, Color.gray);
		Assert.False(c.isClick);
		c.btMain.state = ButtonState.Normal;
		Host.MouseDown(new Vector2(10, 10));
		Host.Step(frame);
		// Disabling for one frame in the middle of a held press drops that press; once Normal
		// again, the parts return to white.
		c.btMain.state = ButtonState.Disable;
		Host.Step(frame);
		c.btMain.state = ButtonState.Normal;
		Host.Step(frame);
		looks(c, Color.white);
		// a press that was dropped while disabled does not click at a later release
		press(new Vector2(200, 10), new Vector2(10, 10));
		Assert.False(c.isClick);
	}
}
