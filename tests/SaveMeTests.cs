/*
 * Covers the save-me screen offered when a run ends. With lives it offers to spend one; without
 * lives it offers to buy one for coins. Declining or pressing Escape ends the game. open saves the
 * lives and gold before start, then reaches the SaveMe state, and the tests drive the buttons with
 * OnClick messages.
 */
using UnityEngine;
using Xunit;
using S = GameState.State;

public class SaveMeTests : GameTest {
	UISaveMe open(int lives, int gold) {
		GameData.obtainAchievement((int)ACHIVMENT_TYPE.JazzItUp);
		// Lives are the third owned-item slot, the one read for Life below.
		GameData.saveOwnedItems(new[] { 0, 0, lives, 0 });
		GameData.saveGoldAmounts(gold);
		start();
		play();
		scene.uiCtrl.saveMe();
		Assert.Equal(S.SaveMe, GameState.state);
		return scene.uiCtrl.uiSaveMe;
	}

	int lives => GameProp.instance.getPropAmounts(GameProp.Type.Life);

	[Fact]
	public void YeahSpendsALifeAndTheRunRecovers() {
		UISaveMe w = open(2, 0);
		Assert.True(w.windowYeahObject.activeSelf);
		Assert.False(w.windowBuyObject.activeSelf);
		Assert.Equal("You have 2 item(s)", w.yeahWindowDescribe.text);
		// One life is spent and the state moves to Recover.
		w.btYeah.SendMessage("OnClick");
		Assert.Equal(1, lives);
		Assert.Equal(S.Recover, GameState.state);
		Assert.False(w.gameObject.activeSelf);
		// The car drives off again, and once at top speed the run goes on.
		Host.Run(4, frame);
		Assert.Equal(S.Play, GameState.state);
		Assert.True(RoadController.distance > 0);
	}

	[Fact]
	public void BuyPaysTheLifePriceAndTheRunRecovers() {
		// 300 coins is enough while 299 in the next test is refused.
		UISaveMe w = open(0, 300);
		Assert.True(w.windowBuyObject.activeSelf);
		Assert.False(w.windowYeahObject.activeSelf);
		Assert.Equal("You have 300 coin(s)", w.buyWindowDescribe.text);
		w.btBuy.SendMessage("OnClick");
		// Gold falls by the life price, and the same amount is added to the UseGoldCount
		// statistic.
		Assert.Equal(300 - UIStore.itmesPrice[(int)GameProp.Type.Life], GameData.goldAmounts);
		Assert.Equal(UIStore.itmesPrice[(int)GameProp.Type.Life], GameData.statistics[(int)STATISTICS_TYPE.UseGoldCount]);
		// The bought life is used at once, so the count stays 0.
		Assert.Equal(0, lives);
		Assert.Equal(S.Recover, GameState.state);
	}

	[Fact]
	public void TooFewCoinsHintsAndOpensMoreCoins() {
		UISaveMe w = open(0, 299);
		// Short of coins, buy opens a hint dialog and spends nothing.
		w.btBuy.SendMessage("OnClick");
		Assert.True(w.dialogHintBuy.activeSelf);
		Assert.Equal(299, GameData.goldAmounts);
		w.btNo.SendMessage("OnClick");
		Assert.False(w.dialogHintBuy.activeSelf);
		w.btBuy.SendMessage("OnClick");
		// Escape closes the hint just as No does.
		Host.PressKey(KeyCode.Escape);
		Host.Step(frame);
		Assert.False(w.dialogHintBuy.activeSelf);
		w.btBuy.SendMessage("OnClick");
		// Yes on the hint opens the more-coins window over save-me.
		w.btYes.SendMessage("OnClick");
		Assert.False(w.dialogHintBuy.activeSelf);
		Assert.True(w.windowMoreCoinsObject.activeSelf);
		Assert.True(w.uiMoreCoins.gameObject.activeSelf);
		// Leaving more-coins returns to the buy window.
		w.btExit_MoreCoins.SendMessage("OnClick");
		Assert.False(w.windowMoreCoinsObject.activeSelf);
		Assert.False(w.uiMoreCoins.gameObject.activeSelf);
		Assert.True(w.windowBuyObject.activeSelf);
		// While UIMoreCoins is frozen, Escape is ignored; once unfrozen, it closes the window, all
		// without leaving SaveMe.
		w.showWindow(2);
		UIMoreCoins.isFreeze = true;
		Host.PressKey(KeyCode.Escape);
		Host.Step(frame);
		Assert.True(w.windowMoreCoinsObject.activeSelf);
		UIMoreCoins.isFreeze = false;
		Host.PressKey(KeyCode.Escape);
		Host.Step(frame);
		Assert.False(w.windowMoreCoinsObject.activeSelf);
		Assert.Equal(S.SaveMe, GameState.state);
	}

	[Theory]
	[InlineData(2, false)]
	[InlineData(0, false)]
	[InlineData(0, true)]
	public void ExitOrEscapeDeclinesAndTheGameIsOver(int life, bool escape) {
		// With lives the exit is in the yeah window, without them in the buy window; Escape works
		// for either.
		UISaveMe w = open(life, 0);
		if (escape) {
			Host.PressKey(KeyCode.Escape);
			Host.Step(frame);
		} else {
			(life > 0 ? w.btExit_Yeah : w.btExit_Buy).SendMessage("OnClick");
		}
		Assert.Equal(S.Over, GameState.state);
		Assert.False(w.gameObject.activeSelf);
		Assert.True(scene.uiCtrl.uiGameOver.gameObject.activeSelf);
	}
}
