/*
 * Checks HUD components that draw each frame. Host.draws records the rect, angle and texture
 * coordinates of each draw, and Host.SetScreen sets the screen they scale to. The numbers below
 * fit a base screen of 480 x 800: 960 wide doubles sizes, and 1200 high scales y by 1.5.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : GameTest {
	// built inactive so that Awake sees the fields
	GameObject inactive(out GameObject parent) {
		parent = new GameObject("p");
		parent.SetActive(false);
		GameObject go = new GameObject("x");
		go.transform.parent = parent.transform;
		return go;
	}

	[Fact]
	public void NeedleFollowsCarSpeedAndHidesWhenPausedOrOver() {
		Host.SetScreen(960, 1600);
		GameObject go = new GameObject("hud");
		go.AddComponent<UIPlaying>();
		go.AddComponent<SpeedPointerRotate>().texture = new Texture { width = 10, height = 40 };
		float[] angles = new[] { 0, 150, 300 }.Select(kmh => {
			// Speed is set in metres a second. The needle turns from -160 at 0 km/h by about 0.762
			// degrees per km/h, so 150 gives -45.7 and 300 gives 68.6.
			CarController.carSpeed = kmh / 3.6f;
			Host.Step(frame);
			return Host.draws.Single().angle;
		}).ToArray();
		Assert.Equal(new[] { -160, -45.7f, 68.6f }, angles, (a, b) => System.Math.Abs(a - b) < 1e-3);
		// The 10 x 40 texture is drawn at double size, 20 x 80.
		Assert.Equal(new Rect(96, 424, 20, 80), Host.draws[0].rect);
		GameState.state = GameState.State.Pause;
		Host.Step(frame);
		GameState.state = GameState.State.Over;
		Host.Step(frame);
		// Nothing is drawn while paused or over.
		Assert.Empty(Host.draws);
	}

	[Fact]
	public void BarDrawsClampedCutOfItsTexture() {
		Host.SetScreen(960, 1600);
		ProgressBar bar = new GameObject("bar").AddComponent<ProgressBar>();
		bar.texture = new Texture { width = 100, height = 50 };
		// 1.4 is clamped to 1, so the width is 100 x 2 = 200, and the height is 50 x 2 x 0.25 =
		// 25; the texture coordinates cut the same share.
		bar.setXProgress(1.4f);
		bar.setYProgress(0.25f);
		Host.Step(frame);
		Assert.Equal(new Rect(22, 203, 200, 25), Host.draws.Single().rect);
		Assert.Equal(new Rect(0, 0, 1, 0.25f), Host.draws[0].texCoords);
		// A negative x progress draws nothing.
		bar.setXProgress(-0.2f);
		Host.Step(frame);
		Assert.Empty(Host.draws);
	}

	[Theory]
	[InlineData(0.1f, 10, 0)]
	[InlineData(0.05f, 20, 1)]
	[InlineData(0.03125f, 32, 2)]
	public void FpsShowsMeanRateInRedYellowOrGreen(float dt, int fps, int colour) {
		GUIText text = new GameObject("fps").AddComponent<GUIText>();
		text.gameObject.AddComponent<FPS>();
		// The mean rate is one over the smoothed delta, 0.1 gives 10 in red, 0.05 gives 20 in
		// yellow and 0.03125 gives 32 in green, shown after 0.6 s.
		MySmoothDeltaTime.deltaTime = dt;
		Host.Run(0.6f, frame);
		Assert.Equal(fps + "  FPS", text.text);
		Assert.Equal(new[] { Color.red, Color.yellow, Color.green }[colour], text.material.color);
	}

	[Fact]
	public void FpsWithoutTextTurnsItselfOff() {
		// Without a GUIText on its object, FPS turns itself off.
		FPS fps = new GameObject("fps").AddComponent<FPS>();
		Host.Step(frame);
		Assert.False(fps.enabled);
	}

	[Theory]
	[InlineData(299, 0)]
	[InlineData(300, 1)]
	[InlineData(499, 2)]
	[InlineData(500, 3)]
	public void FontFollowsScreenWidthAndGetsItsOwnTint(int width, int index) {
		// The font index rises with screen width: 299 picks 0, 300 picks 1, 499 picks 2 and 500
		// picks 3.
		Host.SetScreen(width, 800);
		GUIText text = inactive(out GameObject p).AddComponent<GUIText>();
		FontSelect select = text.gameObject.AddComponent<FontSelect>();
		select.fonts = Enumerable.Range(0, 4).Select(i => new Font()).ToArray();
		select.fontColor = Color.red;
		select.isSetColer = true;
		p.SetActive(true);
		Assert.Same(select.fonts[index], text.font);
		Assert.Equal(Color.red, text.material.color);
		// The tint goes on the text's material, while the font's own material stays white.
		Assert.Equal(Color.white, text.font.material.color);
	}

	[Fact]
	public void ScalerScalesInsetAndOffset() {
		Host.SetScreen(960, 1200);
		GameObject go = inactive(out GameObject p);
		go.AddComponent<GUITexture>().pixelInset = new Rect(10, 20, 100, 50);
		go.AddComponent<GUIText>().pixelOffset = new Vector2(10, 20);
		go.AddComponent<GUITextureScaler>();
		p.SetActive(true);
		// On a 960 x 1200 screen, x values double and y values grow by 1.5: (10, 20, 100, 50)
		// becomes (20, 30, 200, 75).
		Assert.Equal(new Rect(20, 30, 200, 75), go.GetComponent<GUITexture>().pixelInset);
		Assert.Equal(new Vector2(20, 30), go.GetComponent<GUIText>().pixelOffset);
	}

	[Fact]
	public void PropertySpriteFillsByLevel() {
		PropertyTexturesStore store = new GameObject("p").AddComponent<PropertyTexturesStore>();
		store.FG = store.gameObject.AddComponent<UISprite>();
		// Levels 1 to 3 fill the sprite by thirds, and setProperty returns true for each.
		Assert.Equal(new[] { 0.333f, 0.666f, 1f }, new[] { 1, 2, 3 }.Select(l => store.setProperty(l) ? store.FG.fillAmount : 0));
	}
}
