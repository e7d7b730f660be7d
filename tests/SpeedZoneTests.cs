/*
 * Checks the speed-up and slow-down road zones. A zone shown ahead scrolls toward the car at its
 * speed. While the car is inside it in its lane, the zone changes the car's speed and unlocks the
 * matching achievement. Once the zone has passed, the car returns to its top speed of 30.
 * DecelerateRoad is handled through the AccelerateRoad type, so both kinds share the helpers.
 */
using UnityEngine;
using Xunit;

public class SpeedZoneTests : GameTest {
	AccelerateRoad zone(bool accelerate, int lane) {
		GameObject go = scene.make("Zone", scene.root);
		// Kept inactive so its fields are set before its start-up code runs.
		go.SetActive(false);
		AccelerateRoad road = accelerate ? go.AddComponent<AccelerateRoad>() : go.AddComponent<DecelerateRoad>();
		road.carCtrl = scene.carCtrl;
		road.length = 30;
		road.laneType = lane;
		return road;
	}

	/// <summary>The road code shows the zone from startPos: its centre stands half its length further.</summary>
	void show(AccelerateRoad road, float z) {
		Assert.True(road.show(new Vector3(0, 0, z)));
		Assert.Equal(z + 15, road.transform.position.z);
	}

	bool unlocked(bool accelerate) {
		return GameData.achivements[(int)(accelerate ? ACHIVMENT_TYPE.OhWind : ACHIVMENT_TYPE.NoSpeeding)];
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ZoneChangesSpeedInItsSpanThenCarRegainsTopSpeed(bool accelerate) {
		start();
		play();
		// Five seconds bring the car to its top speed of 30.
		Host.Run(5, frame);
		Assert.Equal(30, CarController.carSpeed);
		AccelerateRoad road = zone(accelerate, Lane.Middle);
		for (int pass = 0; pass < 2; pass++) {
			// The near end starts 70 ahead and needs about 2.33 s at 30 to reach the car, so at
			// 2.2 s the speed is untouched.
			show(road, 70);
			Host.Run(2.2f, frame);
			Assert.Equal(30, CarController.carSpeed);
			// The achievement unlocks on first entry, so it is already set during the second pass.
			Assert.Equal(pass == 1, unlocked(accelerate));
			Host.Run(0.5f, frame);
			Assert.InRange(CarController.carSpeed, accelerate ? 32 : 10, accelerate ? 45 : 25);
			Assert.True(unlocked(accelerate));
			// Three more seconds carry the zone past the car; it then hides itself and frees the
			// current slot.
			Host.Run(3, frame);
			Assert.False(road.gameObject.activeSelf);
			Assert.Null(RoadEx.currentRoadEx);
			Host.Run(2, frame);
			Assert.Equal(30, CarController.carSpeed);
		}
		// The run-up and two passes cover about 400 to 620, and score follows distance.
		Assert.InRange(RoadController.distance, 400, 620);
		Assert.InRange(UIPlaying.score, 400, 620);
	}

	[Theory]
	[InlineData(true, Lane.Left, -15, GameState.State.Play)]
	[InlineData(false, Lane.Right, -15, GameState.State.Play)]
	[InlineData(true, Lane.Middle, 10, GameState.State.Play)]
	[InlineData(false, Lane.Middle, -31, GameState.State.Play)]
	[InlineData(true, Lane.Middle, -15, GameState.State.Crash)]
	[InlineData(false, Lane.Middle, -15, GameState.State.Crash)]
	public void ZoneIgnoresCarOutsideItOrWhenNotPlaying(bool accelerate, int lane, float z, GameState.State state) {
		start();
		play();
		// Left and Right lanes put the zone beside the middle-lane car; z 10 leaves it ahead, -31
		// behind, and -15 centres it on the car.
		scene.gameCtrl.changeState(state);
		CarController.carSpeed = 30;
		AccelerateRoad road = zone(accelerate, lane);
		show(road, z);
		Host.Run(0.25f, frame);
		// A crashed car stands still, so the zone does not scroll either.
		float speed = state == GameState.State.Play ? 30 : 0;
		Assert.Equal(speed, CarController.carSpeed);
		Assert.False(unlocked(accelerate));
		// The zone must still scroll by speed times time, between 0.1 and 0.25 of the speed over
		// 0.25 s.
		Assert.InRange(z + 15 - road.transform.position.z, speed * 0.1f, speed * 0.25f);
	}

	[Fact]
	public void NothingMovesInUIOrPause() {
		start();
		CarController.carSpeed = 30;
		AccelerateRoad road = zone(false, Lane.Middle);
		show(road, -15);
		Host.Run(0.5f, frame);
		// Before play, the speed set above is zeroed, so the zone has nothing to act on.
		Assert.Equal(0, CarController.carSpeed);
		play();
		CarController.carSpeed = 30;
		// In pause the preset speed is kept but nothing moves: zone, distance and score all stay
		// at 0.
		scene.gameCtrl.changeState(GameState.State.Pause);
		Host.Run(0.5f, frame);
		Assert.Equal(0, road.transform.position.z);
		Assert.Equal(30, CarController.carSpeed);
		Assert.Equal(0, RoadController.distance);
		Assert.Equal(0, UIPlaying.score);
		Assert.False(unlocked(false));
	}
}
