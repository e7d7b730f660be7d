/*
 * Checks the Fog overlay's timing through the alpha of its GUITexture and the hint Animation it
 * shows. build starts the game, attaches Fog and steps one frame before any test calls show, hide
 * or forceHide. hint is the Animation found in the scene, or null once none is found.
 */
using UnityEngine;
using Xunit;

public class FogTests : GameTest {
	/// <summary>
	/// Full fog alpha, 128 of 255.
	/// </summary>
	const float max = 128f / 255;
	Fog fog;

	float alpha => fog.GetComponent<GUITexture>().color.a;

	Animation hint => (Animation)Object.FindObjectOfType(typeof(Animation));

	void build() {
		start();
		GameObject go = scene.make("Fog", scene.root);
		go.AddComponent<GUITexture>();
		fog = go.AddComponent<Fog>();
		fog.driveFogHintTemplate = scene.make("Hint", scene.templates);
		fog.driveFogHintTemplate.AddComponent<Animation>();
		Host.Step(frame);
	}

	[Fact]
	public void FogFadesInStays15sFadesOutAndTurnsOff() {
		build();
		play();
		fog.show();
		Assert.True(hint.IsPlaying("UseDriveFogHint_Show"));
		Host.Run(1, frame);
		// The fade-in runs for about 2 s: half of max after 1 s and max after 2.1 s.
		Assert.Equal(max / 2, alpha, 2);
		Host.Run(1.1f, frame);
		Assert.Equal(max, alpha);
		Assert.True(hint.IsPlaying("UseDriveFogHint_Light"));
		Host.Run(14.8f, frame);
		Assert.Equal(max, alpha);
		// Full alpha holds up to about 17 s. Half a second later it is fading, and by 19.3 s the
		// fog is off, its alpha is 0 and there is no hint.
		Host.Run(0.5f, frame);
		Assert.InRange(alpha, 0.35f, 0.45f);
		Assert.True(hint.IsPlaying("UseDriveFogHint_Hide"));
		Host.Run(1.9f, frame);
		Assert.False(fog.gameObject.activeSelf);
		Assert.Equal(0, alpha);
		Assert.Null(hint);
		// A fog that ends by itself leaves isFirstShowFog set.
		Assert.True(GameData.isFirstShowFog);
	}

	[Fact]
	public void FogIsFrozenInUIAndPauseStates() {
		build();
		fog.show();
		// Outside play, three seconds leave the alpha at 0; once play starts, the fade-in begins.
		Host.Run(3, frame);
		Assert.Equal(0, alpha);
		play();
		Host.Run(1, frame);
		Assert.Equal(max / 2, alpha, 2);
		scene.gameCtrl.changeState(GameState.State.Pause);
		// Twenty paused seconds leave the alpha where it was.
		Host.Run(20, frame);
		Assert.Equal(max / 2, alpha, 2);
	}

	[Fact]
	public void UsingFogLampClearsTheHintForLaterShows() {
		build();
		play();
		fog.show();
		Host.Run(2.5f, frame);
		// hide(true) clears isFirstShowFog, so a later show plays no hint.
		fog.hide(true);
		Assert.False(GameData.isFirstShowFog);
		Assert.True(hint.IsPlaying("UseDriveFogHint_Hide"));
		Host.Run(2.5f, frame);
		Assert.False(fog.gameObject.activeSelf);
		fog.show();
		Host.Step(frame);
		Assert.Null(hint);
	}

	[Fact]
	public void ForceHideEndsFogAtOnce() {
		build();
		play();
		fog.show();
		Host.Run(1, frame);
		fog.forceHide();
		Host.Step(frame);
		Assert.False(fog.gameObject.activeSelf);
		Assert.Equal(0, alpha);
		Assert.Null(hint);
		// After forceHide a new show starts again from 0, so one frame gives only a small alpha.
		fog.show();
		Host.Step(frame);
		Assert.InRange(alpha, 0.001f, 0.01f);
	}
}
