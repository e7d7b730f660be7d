/*
 * Checks the Magnet pickup. show places it in a lane at the given z. The car driving into it in
 * Play or Recover hides it and starts the Magnet item, while a missed magnet moves back past the
 * car and hides.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MagnetTests : GameTest {
	Magnet magnet;

	GameProp prop => scene.gameCtrl.gameProp;

	void build() {
		start();
		GameObject go = scene.make("Magnet", scene.root);
		go.AddComponent<BoxCollider>().isTrigger = true;
		magnet = go.AddComponent<Magnet>();
	}

	[Fact]
	public void CarDrivingIntoMagnetGetsItFor15s() {
		build();
		play();
		Random.InitState(2);
		magnet.show(60);
		Assert.Equal(60, magnet.transform.position.z);
		// The car is put in the magnet's lane at z 0 and reaches the magnet within the 5 s.
		scene.carCtrl.currentCar.transform.position = new Vector3(magnet.transform.position.x, 0, 0);
		Host.Run(5, frame);
		Assert.False(magnet.gameObject.activeSelf);
		Assert.True(prop.isPropUsing(GameProp.Type.Magnet));
		// The item started during those 5 s, so up to 3 s of its 15 are already used. Picking up
		// the magnet starts the item without adding one to the pack.
		Assert.InRange(prop.remainTime(GameProp.Type.Magnet), 12, 15);
		Assert.Equal(0, prop.getPropAmounts(GameProp.Type.Magnet));
		Assert.Contains("GetMagnet", Host.sounds);
	}

	[Fact]
	public void ShowsInEachOfTheThreeLanes() {
		build();
		HashSet<float> xs = new HashSet<float>();
		for (int seed = 0; seed < 30; seed++) {
			Random.InitState(seed);
			magnet.show(50);
			xs.Add(magnet.transform.position.x);
		}
		Assert.Equal(new HashSet<float> { -4.2f, 0, 4.2f }, xs);
	}

	[Theory]
	[InlineData(GameState.State.Recover, true)]
	[InlineData(GameState.State.Crash, false)]
	public void ContactCountsOnlyInPlayOrRecover(GameState.State state, bool taken) {
		build();
		play();
		// A contact counts in Recover but not in Crash.
		scene.gameCtrl.changeState(state);
		magnet.show(0);
		magnet.transform.position = Vector3.zero;
		Host.Run(0.1f, frame);
		Assert.Equal(taken, prop.isPropUsing(GameProp.Type.Magnet));
		Assert.Equal(!taken, magnet.gameObject.activeSelf);
	}

	[Fact]
	public void MissedMagnetStaysInUIAndHidesPastTheCar() {
		build();
		magnet.show(20);
		magnet.transform.position = new Vector3(4.2f, 0, 20);
		// Outside play the magnet does not move, even with carSpeed at 30.
		CarController.carSpeed = 30;
		Host.Run(1, frame);
		Assert.Equal(20, magnet.transform.position.z);
		play();
		// Once play starts, the magnet in lane x 4.2 moves back below z -10 and hides without
		// starting the item.
		Host.Run(3, frame);
		Assert.False(magnet.gameObject.activeSelf);
		Assert.False(prop.isPropUsing(GameProp.Type.Magnet));
		Assert.True(magnet.transform.position.z < -10);
	}
}
