/*
 * Checks MySmoothDeltaTime, which averages the last sixteen frame times and counts empty slots as
 * zero.
 */
using UnityEngine;
using Xunit;

public class SmoothDeltaTimeTests : GameTest {
	[Fact]
	public void GameFeedsEachFrameTime() {
		scene = Scene.Build();
		for (int i = 0; i < 4; i++) {
			Host.Step(0.016f);
		}
		// Four 0.016 frames over sixteen slots give 0.064 / 16 = 0.004.
		Assert.Equal(0.004f, MySmoothDeltaTime.deltaTime, 6);
	}

	[Fact]
	public void MeanOfLastSixteenAndClearEmptiesIt() {
		for (int i = 0; i < 24; i++) {
			MySmoothDeltaTime.insertDeltaTime(i < 16 ? 0.01f : 0.03f);
		}
		// The last sixteen are eight of 0.01 and eight of 0.03, a mean of 0.02.
		Assert.Equal(0.02f, MySmoothDeltaTime.deltaTime, 6);
		MySmoothDeltaTime.clear();
		Assert.Equal(0, MySmoothDeltaTime.deltaTime);
		MySmoothDeltaTime.insertDeltaTime(0.016f);
		// After clear, one 0.016 frame gives 0.016 / 16 = 0.001.
		Assert.Equal(0.001f, MySmoothDeltaTime.deltaTime, 6);
	}
}
