using UnityEngine;
using Xunit;

public class SpeedZoneTests : GameTest {
	AccelerateRoad zone(bool accelerate, int lane, float z) {
		GameObject go = scene.make("Zone", scene.root);
		go.SetActive(false);
		AccelerateRoad road = accelerate ? go.AddComponent<AccelerateRoad>() : go.AddComponent<DecelerateRoad>();
		road.carCtrl = scene.carCtrl;
		road.length = 40;
		road.laneType = lane;
		go.transform.position = new Vector3(0, 0, z);
		Assert.True(road.show(Vector3.zero));
		return road;
	}

	bool unlocked(bool accelerate) {
		return GameData.achivements[(int)(accelerate ? ACHIVMENT_TYPE.OhWind : ACHIVMENT_TYPE.NoSpeeding)];
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ZoneChangesSpeedThenCarRegainsTopSpeed(bool accelerate) {
		start();
		play();
		Host.Run(5, frame);
		Assert.Equal(30, CarController.carSpeed);
		AccelerateRoad road = zone(accelerate, Lane.Middle, 0);
		Host.Run(0.5f, frame);
		Assert.InRange(CarController.carSpeed, accelerate ? 35 : 10, accelerate ? 45 : 25);
		Assert.True(unlocked(accelerate));
		Host.Run(3, frame);
		Assert.False(road.gameObject.activeSelf);
		Assert.Null(RoadEx.currentRoadEx);
		Host.Run(2, frame);
		Assert.Equal(30, CarController.carSpeed);
		Assert.InRange(RoadController.distance, 200, 330);
		Assert.InRange(UIPlaying.score, 200, 330);
	}

	[Theory]
	[InlineData(true, Lane.Left, 0, GameState.State.Play)]
	[InlineData(false, Lane.Right, 0, GameState.State.Play)]
	[InlineData(true, Lane.Middle, 60, GameState.State.Play)]
	[InlineData(false, Lane.Middle, -25, GameState.State.Play)]
	[InlineData(true, Lane.Middle, 0, GameState.State.Crash)]
	[InlineData(false, Lane.Middle, 0, GameState.State.Crash)]
	public void ZoneIgnoresCarOutsideItOrWhenNotPlaying(bool accelerate, int lane, float z, GameState.State state) {
		start();
		play();
		scene.gameCtrl.changeState(state);
		CarController.carSpeed = 30;
		AccelerateRoad road = zone(accelerate, lane, z);
		Host.Run(0.5f, frame);
		Assert.Equal(30, CarController.carSpeed);
		Assert.False(unlocked(accelerate));
		Assert.True(road.transform.position.z < z - 5);
	}

	[Fact]
	public void NothingMovesInUIOrPause() {
		start();
		CarController.carSpeed = 30;
		AccelerateRoad road = zone(false, Lane.Middle, 0);
		Host.Run(0.5f, frame);
		play();
		scene.gameCtrl.changeState(GameState.State.Pause);
		Host.Run(0.5f, frame);
		Assert.Equal(0, road.transform.position.z);
		Assert.Equal(30, CarController.carSpeed);
		Assert.Equal(0, RoadController.distance);
		Assert.Equal(0, UIPlaying.score);
		Assert.False(unlocked(false));
	}
}
