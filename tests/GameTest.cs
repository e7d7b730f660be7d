using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh engine, a fresh save folder and the game's static state as at a
/// first start. start() loads the example's scene and runs its first frame.
/// </summary>
public class GameTest : IDisposable {
	protected const float frame = 1 / 60f;
	protected Scene scene;
	private string folder = Path.Combine(Path.GetTempPath(), "racing-test-" + Guid.NewGuid().ToString("N"));

	public GameTest() {
		Host.Reset();
		Host.SetDataPath(folder);
		GameData.loadData();
		GameState.state = GameState.preState = GameState.State.Null;
		UIController.hintList.Clear();
		MySmoothDeltaTime.clear();
		AchievementsSystem.onGameStart();
		AiMap.limitLane = -1;
		AiMap.isTwoLanes = false;
		CarController.carSpeed = 0;
		RoadController.distance = 0;
		UIPlaying.score = UIPlaying.showSpeedf = 0;
		UIPlaying.countCoins = UIPlaying.countCoins_PreSave = 0;
		UIMoreCoins.isFreeze = false;
	}

	protected Scene start() {
		scene = Scene.Build();
		Host.Step(frame);
		return scene;
	}

	/// <summary>The main menu's Play button: a new run is prepared, then played.</summary>
	protected void play() {
		scene.gameCtrl.changeState(GameState.State.Prepare);
		scene.uiCtrl.play();
		scene.gameCtrl.changeState(GameState.State.Play);
	}

	/// <summary>A restart of the game: the engine and scene anew, the saved data kept.</summary>
	protected Scene restart() {
		Host.Reset();
		Host.SetDataPath(folder);
		return start();
	}

	public void Dispose() {
		Host.Reset();
		if (Directory.Exists(folder)) {
			Directory.Delete(folder, true);
		}
	}
}
