/*
 * Checks the achievements and scores screens. Their rows are filled from GameData each time they
 * are shown, and both return to the main menu by their back button or Escape.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreensTests : GameTest {
	[Fact]
	public void AchievementsScreenShowsFortyRowsWithStateAndProgress() {
		start();
		UIAchievements a = scene.uiCtrl.uiAchievements;
		// Shown before the data changes and again after, so rows must refresh on every show, not
		// only the first.
		a.show();
		GameData.obtainAchievement(0);
		GameData.saveGoldAmounts(2600);
		a.show();
		Assert.Equal(40, a.grid.transform.GetChildCount());
		UIAchievementsItem done = a.listItems[0], wealth = a.listItems[(int)ACHIVMENT_TYPE.BuildWealth];
		Assert.Equal("Very First", done.Name.text);
		// An unlocked row greys its description and uses the success background.
		Assert.Equal(Color.gray, done.Describe.color);
		Assert.True(done.background_Success.activeSelf);
		Assert.False(done.background_UnSuccess.activeSelf);
		// Progress is gold over the target: 2600 of 5,000 is 52%.
		Assert.Equal("Build Wealth (52%)", wealth.Name.text);
		Assert.Equal("Own 5,000 coins", wealth.Describe.text);
		Assert.Equal("500", wealth.Bonus.text);
		Assert.Equal(Color.white, wealth.Name.color);
		Assert.True(wealth.background_UnSuccess.activeSelf);
		Assert.Equal("Second Sight", a.listItems[1].Name.text);
	}

	[Fact]
	public void ScoresScreenShowsTenRowsWithCarNames() {
		start();
		// The car type in use when a score is inserted picks the name shown beside it.
		scene.carCtrl.currentCar.carType = 6;
		GameData.insertScore(900);
		scene.carCtrl.currentCar.carType = 0;
		GameData.insertScore(400);
		UIScores s = scene.uiCtrl.uiScores;
		s.show();
		// Empty slots show 0 with a placeholder name, down to the tenth row.
		Assert.Equal(new[] { "900", "400", "0" }, s.scores.Take(3).Select(l => l.text));
		Assert.Equal(new[] { "Dark Knight", "Tiny Bee", "      -- --" }, s.names.Take(3).Select(l => l.text));
		Assert.Equal("      -- --", s.names[9].text);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BackOrEscapeReturnsToMainMenu(bool escape) {
		start();
		UIController u = scene.uiCtrl;
		u.uiAchievements.show();
		close(u.uiAchievements.gameObject, u.uiAchievements.btBack, escape);
		u.uiScores.show();
		close(u.uiScores.gameObject, u.uiScores.btBack, escape);
	}

	void close(GameObject screen, GameObject back, bool escape) {
		// Hidden first, so the assertion below proves that closing re-opened the main menu.
		scene.uiCtrl.uiMainMenu.gameObject.SetActive(false);
		Host.Step(frame);
		if (escape) {
			Host.PressKey(KeyCode.Escape);
			Host.Step(frame);
		} else {
			back.SendMessage("OnClick");
		}
		Assert.False(screen.activeSelf);
		Assert.True(scene.uiCtrl.uiMainMenu.gameObject.activeSelf);
	}
}
