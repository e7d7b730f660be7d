/*
 * Checks the road block, which closes one of two lanes for a stretch of road. A built block is
 * shown at a start position. Its chosen side, box count, length, side collider and warning sign
 * are then checked against one another. Finally it is run past the car or hidden. Only one road
 * extra may be current at a time, tracked through RoadEx.currentRoadEx.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoadBlockTests : GameTest {
	RoadBlock block;

	/// <summary>
	/// Gives the block one of each part per side. The box and warning templates sit under
	/// scene.templates, so clones are told apart by their "(Clone)" name.
	/// </summary>
	void build() {
		start();
		GameObject go = scene.make("RoadBlock", scene.root);
		block = go.AddComponent<RoadBlock>();
		block.carCtrl = scene.carCtrl;
		block.aiCtrl = go.AddComponent<AiController>();
		block.blockList = new GameObject[2];
		block.blockSidesList = new GameObject[2];
		block.sideColliderList = new GameObject[2];
		block.boxTemlateList = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			block.blockList[i] = scene.make("Block", go);
			block.blockSidesList[i] = scene.make("Sides", block.blockList[i]);
			block.sideColliderList[i] = scene.make("Side", block.blockSidesList[i]);
			block.boxTemlateList[i] = scene.make("Box", scene.templates);
		}
		block.warningObject_L = scene.make("WarnL", scene.templates);
		block.warningObject_R = scene.make("WarnR", scene.templates);
		block.warningObject_L.AddComponent<WaysideCollider>();
		block.warningObject_R.AddComponent<WaysideCollider>();
		// One frame lets the component's start-up code run before show is called.
		Host.Step(frame);
	}

	/// <summary>
	/// FindObjectOfType skips inactive objects, so this finds a shown warning sign and gives null
	/// once none is active.
	/// </summary>
	Object warning() {
		return Object.FindObjectOfType(typeof(WaysideCollider));
	}

	(int, int) check(float startZ) {
		// Exactly one side block is active; side 0 sits at x -2.3 and side 1 at +2.3.
		int side = block.blockList[0].activeSelf ? 0 : 1;
		Assert.NotEqual(block.blockList[0].activeSelf, block.blockList[1].activeSelf);
		Assert.Equal(side * 4.6f - 2.3f, block.blockList[side].transform.localPosition.x, 3);
		Transform sides = block.blockSidesList[side].transform;
		// n counts active box clones; length is 13 plus 3.5 per box, so 4 boxes give 27, and the
		// centre lies 13.5 past startZ.
		int n = Enumerable.Range(0, sides.GetChildCount()).Count(i => sides.GetChild(i).name == "Box(Clone)" && sides.GetChild(i).gameObject.activeSelf);
		Assert.Equal(13 + 3.5f * n, block.length, 3);
		Assert.Equal(startZ + block.length / 2, block.transform.position.z, 3);
		// The side collider spans the boxes only: 4 boxes give scale 14, centred at 7.
		Assert.Equal(3.5f * n, block.sideColliderList[side].transform.localScale.z, 3);
		Assert.Equal(1.75f * n, block.sideColliderList[side].transform.localPosition.z, 3);
		// Side 0 closes lane 0 and side 1 closes lane 2, and the AI map is told the road has two
		// lanes.
		Assert.Equal(side * 2, AiMap.limitLane);
		Assert.Equal(side * 2, block.laneType);
		Assert.True(AiMap.isTwoLanes);
		Assert.Equal("Warn" + "LR"[side] + "(Clone)", warning().name);
		return (side, n);
	}

	[Fact]
	public void BlockClosesALaneUntilItHasPassedTheCar() {
		build();
		play();
		// A fixed seed makes the side and box count repeatable.
		Random.InitState(4);
		Assert.True(block.show(new Vector3(0, 0, 50)));
		check(50);
		Assert.Contains("road block: lane " + AiMap.limitLane + " closed", Host.logs);
		AccelerateRoad other = scene.make("Zone", scene.templates).AddComponent<AccelerateRoad>();
		// While the block is current, another road extra must refuse to show.
		Assert.False(other.show(Vector3.zero));
		Assert.Same(block, RoadEx.currentRoadEx);
		// Ten seconds carry the block past the car, which deactivates it, reopens the lane and
		// clears the current slot.
		Host.Run(10, frame);
		Assert.False(block.gameObject.activeSelf);
		Assert.Equal(-1, AiMap.limitLane);
		Assert.False(AiMap.isTwoLanes);
		Assert.Null(RoadEx.currentRoadEx);
		Assert.Null(warning());
		Assert.Single(Host.logs, "road block passed");
		Assert.False(block.hide());
		Assert.True(other.show(Vector3.zero));
	}

	[Fact]
	public void SidesAndBoxCountsCoverTheirWholeRange() {
		build();
		// seen[n] is a bitmask of the sides met with n boxes: bit 0 for side 0, bit 1 for side 1.
		int[] seen = new int[21];
		for (int seed = 0; seed < 300; seed++) {
			Random.InitState(seed);
			Assert.True(block.show(new Vector3(0, 0, seed)));
			(int side, int n) = check(seed);
			seen[n] |= 1 << side;
			// A block that is already showing must refuse a second show.
			Assert.False(block.show(Vector3.zero));
			Assert.True(block.hide());
			Host.Step(frame);
		}
		// Over 300 seeds every count from 5 to 20 appears on both sides (mask 3), and no count
		// below 5 ever appears.
		Assert.All(seen.Skip(5), s => Assert.Equal(3, s));
		Assert.All(seen.Take(5), s => Assert.Equal(0, s));
	}
}
