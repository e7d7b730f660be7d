/*
 * Checks that a run's statistics are summed and saved when the run is left: distance in slot 0,
 * then further counters from prop use and gold spent.
 */
using UnityEngine;
using Xunit;

public class StatisticsTests : GameTest {
	[Fact]
	public void RunTotalsAddUpAndAreSaved() {
		start();
		play();
		GameProp p = scene.gameCtrl.gameProp;
		p.buyProp(GameProp.Type.Magnet, 1);
		foreach (GameProp.Type t in new[] { GameProp.Type.Hide, GameProp.Type.DriveFog, GameProp.Type.Life, GameProp.Type.Magnet }) p.useProp(t);
		EventManager.onUseGold(300);
		EventManager.onUseGold(200);
		Host.Run(2, frame);
		float d = RoadController.distance;
		Assert.True(d > 0);
		scene.gameCtrl.changeState(GameState.State.Pause);
		// Pause stops distance, so d is still the total when restart saves.
		Host.Run(1, frame);
		restart();
		Assert.Equal(d, GameData.statistics[0], 3);
		Assert.Equal(2, GameData.statistics[1], 3);
		// The two gold spends of 300 and 200 add up to 500 in the last slot.
		Assert.Equal(new float[] { 1, 1, 500 }, GameData.statistics[2..]);
	}
}
