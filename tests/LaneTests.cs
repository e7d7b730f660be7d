/*
 * Checks Lane's mapping between lane numbers 0 to 2 and x positions: centres 4.2 apart, with the
 * boundaries near halfway, between 2.05 and 2.15 on either side.
 */
using UnityEngine;
using Xunit;

public class LaneTests : GameTest {
	[Theory]
	[InlineData(Lane.Left, -4.2f, -6.3f, -2.15f)]
	[InlineData(Lane.Middle, 0, -2.05f, 2.05f)]
	[InlineData(Lane.Right, 4.2f, 2.15f, 6.25f)]
	public void LanesAre4Point2ApartAndSplitHalfway(int lane, float x, float low, float high) {
		Assert.Equal(x, Lane.convertToXpos(lane), 3);
		Assert.All(new[] { x, low, high }, p => Assert.Equal(lane, Lane.inLane(p)));
		for (int other = 0; other < 3; other++) {
			Assert.Equal(other == lane, Lane.isInLane(other, x));
			Assert.Equal(other == lane, Lane.isInLane(other, low));
			Assert.Equal(other == lane, Lane.isInLane(other, high));
			// 6.35 lies past the right lane's outer edge at 6.25, so no lane claims it.
			Assert.False(Lane.isInLane(other, 6.35f));
		}
	}
}
