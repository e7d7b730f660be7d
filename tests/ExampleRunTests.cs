using UnityEngine;
using Xunit;

public class ExampleRunTests : GameTest {
	[Fact]
	public void StartShowsMainMenuInUIState() {
		start();
		Assert.Equal(GameState.State.UI, GameState.state);
		Assert.True(scene.uiCtrl.uiMainMenu.gameObject.activeSelf);
	}
}
