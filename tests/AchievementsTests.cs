/*
 * Checks the achievement rules by firing game events or running frames, then reading either the
 * flags in GameData.achivements or the types handed to the callback that listen registers. listen
 * calls start before registering, so heard holds every report from then on. Each test pushes one
 * goal up to one step short of its threshold, checks that the goal is still locked, and then
 * pushes it past.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using A = ACHIVMENT_TYPE;

public class AchievementsTests : GameTest {
	/// <summary>
	/// Types reported through the callback, in order and with repeats, so a goal that fires twice
	/// would show up twice.
	/// </summary>
	List<A> heard = new List<A>();

	void listen() {
		start();
		AchievementsSystem.registerObtainAchievementMethod(heard.Add);
	}

	bool has(A t) => GameData.achivements[(int)t];

	[Fact]
	public void DrivingPast5000UnlocksJoyRideOnce() {
		listen();
		play();
		RoadController.distance = 5000;
		// Exactly 5000 reports nothing even after a frame, because JoyRide needs the distance to
		// go past 5000; the three more seconds of play do that.
		Host.Step(frame);
		Assert.Empty(heard);
		Host.Run(3, frame);
		Assert.True(RoadController.distance > 5000);
		Assert.Equal(new[] { A.JoyRide }, heard);
	}

	[Fact]
	public void EachGoalUnlocksAtItsThreshold() {
		listen();
		// 5000 gold leaves BuildWealth locked and 5001 unlocks it, so the test is strictly more
		// than 5000.
		GameData.saveGoldAmounts(5000);
		Assert.False(has(A.BuildWealth));
		GameData.saveGoldAmounts(5001);
		Assert.True(has(A.BuildWealth));
		EventManager.onSpeedUpUpdate(6);
		// The slow-down resets the running speed-up total, so only 6 + 4 = 10 counts afterwards;
		// KickAss needs more than 10, which the extra 0.1 gives.
		EventManager.onSlowDownUpdate();
		EventManager.onSpeedUpUpdate(6);
		EventManager.onSpeedUpUpdate(4);
		Assert.False(has(A.KickAss));
		EventManager.onSpeedUpUpdate(0.1f);
		Assert.True(has(A.KickAss));
		// 99 coins leave MoneyMoney locked and the 100th unlocks it.
		for (int i = 0; i < 99; i++) EventManager.onGetGoldUpdate();
		Assert.False(has(A.MoneyMoney));
		EventManager.onGetGoldUpdate();
		Assert.True(has(A.MoneyMoney));
		// Cars 1 to 5 leave BigGarage locked; buying car 6 unlocks it.
		for (int c = 1; c < 6; c++) EventManager.onBuyCar(c);
		Assert.False(has(A.BigGarage));
		EventManager.onBuyCar(6);
		Assert.True(has(A.BigGarage));
		EventManager.onBuyCar(6);
		// Ten reports in all, counting goals that these calls unlock but that are not checked by
		// name; any call above that reported a second time, such as the repeated purchase of car
		// 6, would change this count.
		Assert.Equal(10, heard.Count);
	}

	[Fact]
	public void TimeAtTopSpeedRestartsAfterACrash() {
		listen();
		play();
		Host.Run(9, frame);
		scene.gameCtrl.changeState(GameState.State.Crash);
		// Nine seconds of play came before the crash, yet after Recover eight seconds do not
		// unlock KickAss and thirteen do, so the top-speed time starts again from zero after a
		// crash.
		Host.Run(1, frame);
		scene.gameCtrl.changeState(GameState.State.Recover);
		Host.Run(8, frame);
		Assert.Equal(GameState.State.Play, GameState.state);
		Assert.False(has(A.KickAss));
		Host.Run(5, frame);
		Assert.True(has(A.KickAss));
	}

	[Fact]
	public void NewRunClearsRunFlags() {
		start();
		for (int i = 0; i < 99; i++) EventManager.onGetGoldUpdate();
		EventManager.onSpeedUpUpdate(9);
		EventManager.onCollideSide();
		EventManager.onCollideRoadBlock();
		EventManager.onHideEnter();
		EventManager.onPassCar();
		// Progress made before play is cleared when the run starts: 99 + 1 coins on either side of
		// play leave MoneyMoney locked, and 9 + 2 speed-up leaves KickAss locked. The side,
		// road-block, hide and pass flags are off as well, while DamnIt and VeryFirst are set by
		// the time the run is over.
		play();
		EventManager.onGetGoldUpdate();
		EventManager.onSpeedUpUpdate(2);
		scene.gameCtrl.changeState(GameState.State.Over);
		foreach (A t in new[] { A.MoneyMoney, A.KickAss, A.RoadSide, A.IntheWay, A.GotYou }) Assert.False(has(t));
		Assert.True(has(A.DamnIt));
		Assert.True(has(A.VeryFirst));
	}

	[Theory]
	[InlineData(A.HittheRoad, " (37/100)")]
	[InlineData(A.KickBack, " (10/10)")]
	[InlineData(A.BuildWealth, " (52%)")]
	[InlineData(A.JoyRide, null)]
	public void ProgressText(A t, string text) {
		// 37500 shows as 37/100 (thousands, rounded down); 650 is past the KickBack goal and shows
		// capped at 10/10; 2600 of the 5000 wealth goal is 52%. JoyRide has no progress text.
		GameData.statistics[0] = 37500;
		GameData.statistics[1] = 650;
		GameData.goldAmounts = 2600;
		Assert.Equal(text, AchievementsSystem.getAchievementProgress(t));
	}
}
