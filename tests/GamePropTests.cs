/*
 * Checks GameProp items. Buying and using them changes the counts in the pack, and a used Hide or
 * Magnet stays active for a fixed time that runs down only while frames are played.
 */
using UnityEngine;
using Xunit;
using T = GameProp.Type;

public class GamePropTests : GameTest {
	[Theory]
	[InlineData(T.Hide, 10)]
	[InlineData(T.Magnet, 15)]
	public void UseLastsItsTimeCountedDownByFrames(T t, float seconds) {
		start();
		play();
		GameProp p = scene.gameCtrl.gameProp;
		p.buyProp(t, 1);
		int n = p.getPropAmounts(t);
		Assert.True(p.useProp(t));
		Assert.Equal(n - 1, p.getPropAmounts(t));
		// The item is still active 0.1 s before the end and off 0.1 s after it, so Hide lasts 10 s
		// and Magnet 15 s.
		Host.Run(seconds - 0.1f, frame);
		Assert.True(p.isPropUsing(t));
		Host.Run(0.2f, frame);
		Assert.False(p.isPropUsing(t));
	}

	[Fact]
	public void ItemKeepsItsTimeWhilePausedAndANewRunStartsWithNone() {
		start();
		play();
		GameProp p = scene.gameCtrl.gameProp;
		p.buyProp(T.Magnet, 1);
		p.useProp(T.Magnet);
		scene.gameCtrl.changeState(GameState.State.Pause);
		// Sixteen paused seconds, longer than Magnet's 15, still leave it active.
		Host.Run(16, frame);
		Assert.True(p.isPropUsing(T.Magnet));
		scene.gameCtrl.changeState(GameState.State.Over);
		// A new run starts with no item active.
		play();
		Assert.False(p.isPropUsing(T.Magnet));
	}

	[Fact]
	public void NewPackUseReportsAndSoundsAndFailsWithNoneLeft() {
		start();
		Host.sounds.Clear();
		GameProp p = scene.gameCtrl.gameProp;
		// The new pack is 2, 2, 2, 0, so Magnet, with none, cannot be used.
		Assert.Equal(new[] { 2, 2, 2, 0 }, p.getPropsInPack());
		Assert.False(p.useProp(T.Magnet));
		Assert.True(p.useProp(T.DriveFog));
		Assert.True(p.useProp(T.DriveFog));
		// The third DriveFog fails once the two are gone, and DriveFog does not report as an
		// active item.
		Assert.False(p.useProp(T.DriveFog));
		Assert.False(p.isPropUsing(T.DriveFog));
		p.useProp(T.Hide);
		// Life takes one from the pack but plays no sound. Afterwards, statistics 2 and 3 read 1
		// and 2.
		p.useProp(T.Life);
		Assert.Equal(new[] { 0, 1, 1, 0 }, p.getPropsInPack());
		Assert.Equal(new[] { "UseDriveFog", "UseDriveFog", "UseHide" }, Host.sounds);
		Assert.Equal(new float[] { 1, 2 }, GameData.statistics[2..4]);
		Assert.True(GameData.achivements[(int)ACHIVMENT_TYPE.HolyLight]);
	}

	[Fact]
	public void PlayerWhoUsedAToolGetsTheSavedPack() {
		// Once JazzItUp is obtained, start loads the saved items instead of the new pack.
		GameData.obtainAchievement((int)ACHIVMENT_TYPE.JazzItUp);
		GameData.saveOwnedItems(new[] { 0, 5, 1, 3 });
		start();
		Assert.Equal(new[] { 0, 5, 1, 3 }, scene.gameCtrl.gameProp.getPropsInPack());
	}
}
