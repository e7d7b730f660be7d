/*
 * Checks the scrolling list. It starts with its top item at the top of an 800-pixel screen and
 * follows a drag. After release it glides on while braking, and it springs back when moved past
 * either end. Item positions are in viewport units, so edges are converted to pixels using a
 * screen height of 800 and an item height of 100.
 */
using UnityEngine;
using Xunit;

public class UIListTests : GameTest {
	GUITexture top, bottom;
	/// <summary>
	/// Top edge in pixels is the viewport y times 800, plus the item's 100-pixel inset height.
	/// </summary>
	float topEdge => top.transform.position.y * 800 + 100;
	float bottomEdge => bottom.transform.position.y * 800;

	UIList make(float height) {
		GameObject root = new GameObject("list");
		// Kept inactive until both items are set, so the list has them when it starts.
		root.SetActive(false);
		UIList list = root.AddComponent<UIList>();
		list.listCamera = new GameObject("cam").AddComponent<Camera>();
		// The top item sits height pixels above the bottom one.
		list.topItem = top = item(root, height / 800);
		list.bottomItem = bottom = item(root, 0);
		root.SetActive(true);
		Host.Step(frame);
		return list;
	}

	GUITexture item(GameObject root, float y) {
		GUITexture t = new GameObject("item").AddComponent<GUITexture>();
		t.transform.parent = root.transform;
		t.transform.localPosition = new Vector3(0, y, 0);
		t.pixelInset = new Rect(0, 0, 480, 100);
		return t;
	}

	// press at the first y, hold at the next ones, release at the last
	void drag(params float[] ys) {
		TouchPhase[] phases = { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended };
		for (int i = 0; i < ys.Length; i++) {
			// Phase 0 for the first point, 2 for the last and 1 between; Android gets touches,
			// other platforms get mouse events.
			int phase = i == 0 ? 0 : i == ys.Length - 1 ? 2 : 1;
			Vector2 p = new Vector2(240, ys[i]);
			if (Application.platform == RuntimePlatform.Android) Host.Touch(p, phases[phase]);
			else if (phase == 0) Host.MouseDown(p);
			else if (phase == 1) Host.MouseHold(p);
			else Host.MouseUp(p);
			Host.Step(frame);
		}
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsEditor)]
	[InlineData(RuntimePlatform.Android)]
	public void ListStartsAtTopDragsAndSpringsBack(RuntimePlatform platform) {
		Host.SetPlatform(platform);
		make(1600);
		Assert.Equal(800, topEdge, 2);
		// Dragging down 100 moves the list 100 down; the unmoved last point gives no release
		// speed, so it springs back.
		drag(400, 300, 300);
		Assert.Equal(700, topEdge, 2);
		Host.Run(0.3f, frame);
		Assert.Equal(800, topEdge, 2);
	}

	[Fact]
	public void ReleasedListGlidesSlowsAndSpringsBackPastBottom() {
		make(1600);
		drag(400, 430, 460, 460);
		Host.Run(1, frame);
		// 2 frames of 1800 px/s over 8 slots give 450 px/s, braking 1500 px/s²
		Assert.Equal(860 + 63.75f, topEdge, 1);
		// Dragging up 760 lifts the bottom item off the screen's bottom edge, and it must spring
		// back to 0.
		drag(0, 190, 380, 570, 760, 760);
		Host.Run(0.05f, frame);
		Assert.True(bottomEdge > 0);
		Host.Run(1, frame);
		Assert.Equal(0, bottomEdge, 2);
	}

	[Fact]
	public void GlideStopsWithoutCreepingBack() {
		make(1600);
		// A slow release must come to rest without ever moving back the other way.
		drag(400, 404, 408, 408);
		float last = topEdge;
		for (int i = 0; i < 60; i++) {
			Host.Step(frame);
			Assert.True(topEdge >= last);
			last = topEdge;
		}
	}

	[Fact]
	public void ShortListStaysAtTop() {
		// A list shorter than the screen has nowhere to scroll, so it returns to the top.
		make(400);
		Assert.Equal(800, topEdge, 2);
		drag(400, 200, 200);
		Host.Run(0.3f, frame);
		Assert.Equal(800, topEdge, 2);
	}
}
