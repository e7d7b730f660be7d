/*
 * Runs single effect components on bare GameObjects for a fixed simulated time, then checks what
 * each one changed: texture offset, texture swaps, flash jitter, store rotation and the rendering
 * flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest {
	[Fact]
	public void TextureOffsetScrollsAndWraps() {
		TextureAnimation a = new GameObject("road").AddComponent<TextureAnimation>();
		Material m = a.gameObject.AddComponent<Renderer>().material;
		a.offsetSpeed_X = 0.5f;
		a.offsetSpeed_Y = 0.25f;
		Host.Run(1, frame);
		Assert.Equal(0.5f, m.mainTextureOffset.x, 3);
		Assert.Equal(0.25f, m.mainTextureOffset.y, 3);
		// After three seconds in all, x has reached 1.5 and reads 0.5, so the offset wraps past 1;
		// y, at 0.75, has not wrapped yet.
		Host.Run(2, frame);
		Assert.Equal(0.5f, m.mainTextureOffset.x, 3);
		Assert.Equal(0.75f, m.mainTextureOffset.y, 3);
	}

	[Fact]
	public void FireTexturesCycle() {
		CarFire fire = new GameObject("fire").AddComponent<CarFire>();
		Renderer r = fire.gameObject.AddComponent<Renderer>();
		fire.textures = new[] { new Texture(), new Texture(), new Texture() };
		// 0.05 s counted down by 0.02 goes below zero on the 3rd frame, changes on the 4th
		Host.Run(0.08f, 0.02f);
		Assert.Same(fire.textures[1], r.material.mainTexture);
		// Each change takes four 0.02 s frames, so 0.24 s in all gives three changes and wraps
		// from the last of the three textures back to the first.
		Host.Run(0.16f, 0.02f);
		Assert.Same(fire.textures[0], r.material.mainTexture);
	}

	[Fact]
	public void FlashJittersAndFreezesOnPause() {
		Transform t = new GameObject("flash").AddComponent<MuzzleFlash>().transform;
		t.localScale = new Vector3(2, 2, 2);
		float[] sizes = Enumerable.Range(0, 20).Select(i => {
			Host.Step(frame);
			Assert.InRange(t.localEulerAngles.z, 0, 89);
			Assert.Equal(t.localScale.x, t.localScale.z);
			return t.localScale.x;
		}).ToArray();
		// Around the starting scale of 2, the size stays within 1 to 3 and takes more than ten
		// distinct values over twenty frames.
		Assert.InRange(sizes.Min(), 1, 3);
		Assert.InRange(sizes.Max(), 1, 3);
		Assert.True(sizes.Distinct().Count() > 10);
		// The state is set directly; while paused, the x and y scale stay frozen.
		GameState.state = GameState.State.Pause;
		Vector3 s = t.localScale;
		Host.Run(0.1f, frame);
		Assert.Equal((s.x, s.y), (t.localScale.x, t.localScale.y));
	}

	[Fact]
	public void StoreCarTurnsFiftyDegreesASecond() {
		GameObject car = new GameObject("car");
		car.AddComponent<Renderer>();
		car.AddComponent<Tool_MeasureModelSizeMeasure>();
		car.AddComponent<CarStoreRotate>();
		// 50 degrees a second for 2 s gives 100.
		Host.Run(2, frame);
		Assert.Equal(100, car.transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void InCameraFlagFollowsRendering() {
		JudgeObjectInCamera judge = new GameObject("j").AddComponent<JudgeObjectInCamera>();
		judge.gameObject.AddComponent<Renderer>();
		GameObject cam = new GameObject("cam");
		cam.AddComponent<Camera>();
		// The flag is true while an active camera exists and false two frames after that camera is
		// turned off.
		Host.Run(2 * frame, frame);
		Assert.True(judge.isRendering);
		cam.SetActive(false);
		Host.Run(2 * frame, frame);
		Assert.False(judge.isRendering);
	}
}
