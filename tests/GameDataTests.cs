/*
 * Checks what GameData keeps. Saved values must read the same after restart, and the score table
 * holds the ten best scores, best first, with each score's car type in carsScore at the same
 * index.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameDataTests : GameTest {
	[Fact]
	public void SavedDataComesBackAfterRestart() {
		start();
		play();
		scene.carCtrl.currentCar.carType = 3;
		Host.Run(2, frame);
		UIPlaying.countCoins += 40;
		scene.gameCtrl.gameProp.useProp(GameProp.Type.Hide);
		GameData.setFirsShowFogToFalse();
		scene.uiCtrl.saveMe();
		scene.uiCtrl.uiSaveMe.btExit_Yeah.SendMessage("OnClick");
		int score = (int)UIPlaying.score, gold = GameData.goldAmounts;
		float[] stats = (float[])GameData.statistics.Clone();
		bool[] achs = (bool[])GameData.achivements.Clone();
		restart();
		Assert.True(score > 0);
		// Only the one score was saved, so the next entry is 0.
		Assert.Equal(new[] { score, 0 }, GameData.scores.Take(2));
		Assert.Equal(3, GameData.carsScore[0]);
		Assert.Equal(gold, GameData.goldAmounts);
		// The starting pack of 2, 2, 2, 0, less the one Hide used, gives 2, 1, 2, 0.
		Assert.Equal(new[] { 2, 1, 2, 0 }, GameData.ownedItems);
		Assert.Equal(achs, GameData.achivements);
		Assert.Equal(stats, GameData.statistics);
		Assert.False(GameData.isFirstShowFog);
		Assert.False(GameData.isFirstStartGame);
	}

	[Fact]
	public void InsertScoreKeepsTenBestBestFirst() {
		start();
		Car car = scene.carCtrl.currentCar;
		foreach (int s in new[] { 30, 0, 110, 50, 20, 90, 70, 10, 100, 40, 60, 80 }) {
			// The car type is the score's tens digit mod 7, so 110 is saved with car 4 and 100
			// with car 3.
			car.carType = s / 10 % 7;
			GameData.insertScore(s);
		}
		car.carType = 1;
		// The second 50 goes after the existing 50, so its car 1 follows car 5, and 20, 10 and 0
		// fall off the ten-entry table.
		GameData.insertScore(50);
		Assert.Equal(new[] { 110, 100, 90, 80, 70, 60, 50, 50, 40, 30 }, GameData.scores);
		Assert.Equal(new[] { 4, 3, 2, 1, 0, 6, 5, 1, 4, 3 }, GameData.carsScore);
	}

	[Fact]
	public void ReplaceScoreKeepsTheLarger() {
		start();
		foreach (int s in new[] { 300, 200, 100 }) GameData.insertScore(s);
		// 150 is below the 200 it would replace, so nothing changes; 400 replaces 200 and is
		// sorted to the front.
		GameData.replaceScore(150, 200);
		Assert.Equal(new[] { 300, 200, 100, 0 }, GameData.scores.Take(4));
		GameData.replaceScore(400, 200);
		Assert.Equal(new[] { 400, 300, 100, 0 }, GameData.scores.Take(4));
	}
}
