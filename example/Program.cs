using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Does the host's part: loads the scene, runs it frame by frame and prints what the game logs,
/// while making the calls that the game's menu and road code would make in one short run.
/// </summary>
public class Program {
	const float frame = 1 / 60f;

	public static void Main() {
		Host.echo = true;
		Host.SetDataPath(Path.Combine(Path.GetTempPath(), "racing-example-" + Guid.NewGuid().ToString("N")));
		Scene scene = Scene.Build();
		Host.Step(frame);
		Console.WriteLine("== start: state " + GameState.state + ", main menu shown: " + scene.uiCtrl.uiMainMenu.gameObject.activeSelf);

		// The main menu's Play button: a new run is prepared, then played.
		scene.uiCtrl.uiMainMenu.gameObject.SetActive(false);
		scene.gameCtrl.changeState(GameState.State.Prepare);
		scene.uiCtrl.play();
		scene.gameCtrl.changeState(GameState.State.Play);

		// The road code lays three lines of coins ahead; the middle one runs through the car's lane.
		scene.goldCreater.createGold(GoldCreater.Type_ThreeLine, new Vector3(0, 0, 60));
		Host.Run(8, frame);
		Console.WriteLine("== after 8 s: coins " + UIPlaying.countCoins + ", distance " + (int)RoadController.distance + ", score " + (int)UIPlaying.score);

		// The car crashes (as the car's crash code would): the game offers to save the run, and the
		// player declines with Exit.
		scene.gameCtrl.changeState(GameState.State.Crash);
		scene.uiCtrl.saveMe();
		Host.Step(frame);
		GameObject exit = scene.uiCtrl.uiSaveMe.windowYeahObject.activeSelf ? scene.uiCtrl.uiSaveMe.btExit_Yeah : scene.uiCtrl.uiSaveMe.btExit_Buy;
		exit.SendMessage("OnClick");
		Host.Step(frame);

		Console.WriteLine("== game over: state " + GameState.state + ", run coins " + UIPlaying.countCoins + ", saved gold " + GameData.goldAmounts);
		Console.WriteLine("== scores:");
		scene.uiCtrl.uiScores.show();
		for (int i = 0; i < 10; i++) {
			Console.WriteLine("   " + scene.uiCtrl.uiScores.scores[i].text + "  " + scene.uiCtrl.uiScores.names[i].text);
		}
		Console.WriteLine("== unlocked achievements:");
		for (int i = 0; i < GameData.achivements.Length; i++) {
			if (GameData.achivements[i]) {
				Console.WriteLine("   " + (ACHIVMENT_TYPE)i + ": " + AchievementsSystem.achievementsContents[i].name);
			}
		}
	}
}
