/*
 * Follows whole runs through the state machine and screens. It checks how score, run coins, saved
 * gold, owned items and achievement bonuses move between play and the saved GameData. A bonus
 * obtained during play goes into the run's coins, which are saved on leaving play. In the menus a
 * bonus goes straight to saved gold.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using A = ACHIVMENT_TYPE;
using S = GameState.State;

public class RunTests : GameTest {
	UIController u => scene.uiCtrl;

	/// <summary>
	/// Ends a run the way the player does: open save-me and decline it with its exit button.
	/// </summary>
	void over() {
		u.saveMe();
		u.uiSaveMe.btExit_Yeah.SendMessage("OnClick");
	}

	[Fact]
	public void GameOverSavesScoreCoinsAndItemsAndShowsGameOver() {
		start();
		play();
		Host.Run(2, frame);
		UIPlaying.countCoins += 40;
		scene.gameCtrl.gameProp.useProp(GameProp.Type.Hide);
		over();
		Host.Step(frame);
		// Game over stops the car and hides the in-play buttons.
		Assert.Equal(0, CarController.carSpeed);
		Assert.Equal(S.Over, GameState.state);
		Assert.True(u.uiGameOver.gameObject.activeSelf);
		Assert.False(u.uiPlaying.buttons.activeSelf);
		// 40 coins + bonuses JazzItUp 250, DamnIt 100, VeryFirst 50
		Assert.Equal(440, GameData.goldAmounts);
		Assert.Equal("440", u.uiGameOver.numCoins.text);
	}

	[Fact]
	public void GameOverAfterReviveKeepsTheLargerScoreAndSavesNewCoins() {
		start();
		play();
		UIPlaying.score = 300;
		over();
		// DamnIt 100 + VeryFirst 50
		Assert.Equal(150, GameData.goldAmounts);
		// Reviving with a life resumes the same run, so its next game over must not save the
		// earlier coins again.
		u.saveMe();
		u.uiSaveMe.btYeah.SendMessage("OnClick");
		UIPlaying.score = 450;
		UIPlaying.countCoins += 30;
		over();
		// One revived run keeps one score entry, the larger: 450 replaces 300 rather than being
		// added beside it.
		Assert.Equal(new[] { 450, 0 }, GameData.scores.Take(2));
		// HolyLight 500 + 30 coins
		Assert.Equal(680, GameData.goldAmounts);
		// MagnetWorks 250, the revived run's coins not counted twice
		AchievementsSystem.obtainAchievement(A.MagnetWorks);
		Assert.Equal(930, GameData.goldAmounts);
		// A new run's 400 is a separate entry, ranked under 450.
		play();
		UIPlaying.score = 400;
		over();
		Assert.Equal(new[] { 450, 400 }, GameData.scores.Take(2));
	}

	[Fact]
	public void BonusGoesToSavedGoldInMenusRunCoinsInPlaySavedAtOnceAfterGameOver() {
		start();
		// In the menu the bonus goes straight to saved gold, and the store label follows.
		AchievementsSystem.obtainAchievement(A.SecondSight);
		Assert.Equal(50, GameData.goldAmounts);
		Assert.Equal("50", u.uiStore.coinsNum.text);
		play();
		// In play the same kind of bonus goes to the run's coins, leaving saved gold at 50.
		AchievementsSystem.obtainAchievement(A.OhWind);
		Assert.Equal(100, UIPlaying.countCoins);
		Assert.Equal(50, GameData.goldAmounts);
		// Entering Over directly; a bonus obtained after game over still joins the run total shown
		// on the game-over screen.
		scene.gameCtrl.changeState(S.Over);
		// run coins: OhWind 100, DamnIt 100, VeryFirst 50, MagnetWorks 250
		AchievementsSystem.obtainAchievement(A.MagnetWorks);
		Assert.Equal("500", u.uiGameOver.numCoins.text);
		// restart saves the 500 run coins on top of the 50 already saved: 550.
		restart();
		Assert.Equal(550, GameData.goldAmounts);
	}

	[Fact]
	public void NoticesShowOneAtATimeAsEachSlideEnds() {
		start();
		// Two notices queued at once show in order, each for about a second.
		AchievementsSystem.obtainAchievement(A.VeryFirst);
		AchievementsSystem.obtainAchievement(A.OhWind);
		Host.Step(frame);
		Assert.Equal("Very First", u.nameAchievementsHintUI.text);
		// At 0.9 s the first slide still shows; by 1.1 s the second has replaced it, with its
		// bonus.
		Host.Run(0.9f, frame);
		Assert.Equal("Very First", u.nameAchievementsHintUI.text);
		Host.Run(0.2f, frame);
		Assert.Equal("Oh! Wind", u.nameAchievementsHintUI.text);
		Assert.Equal("100", u.bonusAchievementsHintUI.text);
		Host.Run(1, frame);
		Assert.False(u.isAchievementsHinting());
		play();
		// In play, notices use the default hint labels rather than the menu ones.
		AchievementsSystem.obtainAchievement(A.JoyRide);
		AchievementsSystem.obtainAchievement(A.KickAss);
		Host.Step(frame);
		Host.Step(frame);
		Assert.Equal("Joy Ride", u.nameAchievementsHintDefault.text);
	}

	[Fact]
	public void StateHooksAndLeavingPlaySave() {
		start();
		Assert.Contains("Music_Menu", Host.sounds);
		// play must reset the run's score, distance and coins even when they start non-zero.
		UIPlaying.score = RoadController.distance = UIPlaying.countCoins = 9;
		play();
		Assert.Equal(0, UIPlaying.score + RoadController.distance + UIPlaying.countCoins);
		UIPlaying.countCoins = 30;
		scene.gameCtrl.gameProp.buyProp(GameProp.Type.Magnet, 3);
		// Pause saves the run coins and the owned items, the bought magnets included.
		scene.gameCtrl.changeState(S.Pause);
		Assert.Equal(30, GameData.goldAmounts);
		Assert.Equal(new[] { 2, 2, 2, 3 }, GameData.ownedItems);
		scene.gameCtrl.changeState(S.Play);
		UIPlaying.countCoins += 20;
		// Crash saves again, adding only the 20 coins gained since the pause: 30 + 20 = 50.
		scene.gameCtrl.changeState(S.Crash);
		Assert.Equal(50, GameData.goldAmounts);
		Assert.True(u.uiPlaying.blood.activeSelf);
		// Recover hides the blood overlay and shows the remaining lives.
		scene.gameCtrl.changeState(S.Recover);
		Assert.False(u.uiPlaying.blood.activeSelf);
		Assert.Equal("2", u.uiPlaying.lifeCount.text);
		scene.gameCtrl.changeState(S.Crash);
		play();
		Assert.False(u.uiPlaying.blood.activeSelf);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ASaveThatUnlocksBuildWealthKeepsItsBonusOnce(bool gameOver) {
		// These are preset as unlocked so that none of their bonuses joins the expected total.
		foreach (A a in new[] { A.VeryFirst, A.DamnIt, A.JazzItUp, A.HolyLight }) {
			GameData.obtainAchievement((int)a);
		}
		// 4900 plus 200 run coins crosses 5,000, unlocking BuildWealth, and both ways of saving
		// must pay its 500 once.
		GameData.saveGoldAmounts(4900);
		start();
		play();
		UIPlaying.countCoins = 200;
		if (gameOver) {
			scene.gameCtrl.changeState(S.Over);
			u.gameOver();
		} else {
			// Pausing twice saves twice; the second save must not pay the bonus again.
			scene.gameCtrl.changeState(S.Pause);
			scene.gameCtrl.changeState(S.Play);
			scene.gameCtrl.changeState(S.Pause);
		}
		// 4900 + 200 coins + BuildWealth 500
		Assert.Equal(5600, GameData.goldAmounts);
	}

	[Fact]
	public void ScreensOpenAndClose() {
		start();
		play();
		Assert.False(u.uiReadyGo.gameObject.activeSelf);
		u.pause();
		Assert.True(u.uiPause.gameObject.activeSelf);
		Assert.False(u.uiPlaying.buttons.activeSelf);
		u.resume();
		Assert.False(u.uiPause.gameObject.activeSelf);
		Assert.True(u.uiPlaying.buttons.activeSelf);
		u.saveMe();
		Assert.True(u.uiSaveMe.gameObject.activeSelf);
		u.backToOver();
		Assert.True(u.uiGameOver.gameObject.activeSelf);
		// retry shows the ready-go screen for about a second before play goes on.
		u.retry();
		Assert.False(u.uiGameOver.gameObject.activeSelf);
		Assert.True(u.uiReadyGo.gameObject.activeSelf);
		Host.Run(0.9f, frame);
		Assert.True(u.uiReadyGo.gameObject.activeSelf);
		Host.Run(0.2f, frame);
		Assert.False(u.uiReadyGo.gameObject.activeSelf);
		// Gold saved directly must show once the store opens, so the store reads saved gold when
		// opened.
		GameData.saveGoldAmounts(70);
		u.backToStore();
		Assert.False(u.uiMainMenu.gameObject.activeSelf);
		Assert.Equal("70", u.uiStore.coinsNum.text);
		u.backToMenu();
		Assert.True(u.uiMainMenu.gameObject.activeSelf);
	}
}
