// Stand-in for the bridge to the phone platform's ads, analytics and game services: logs each call.
using UnityEngine;

public static class PlatfomFacade {
	public static void InnerGameOver() {
		Debug.Log("PlatfomFacade.InnerGameOver()");
	}

	public static void InnerGamePause() {
		Debug.Log("PlatfomFacade.InnerGamePause()");
	}

	public static void InnerGameRestart() {
		Debug.Log("PlatfomFacade.InnerGameRestart()");
	}

	public static void InnerGame2MainMenu() {
		Debug.Log("PlatfomFacade.InnerGame2MainMenu()");
	}

	public static void OnBack2MainMenu() {
		Debug.Log("PlatfomFacade.OnBack2MainMenu()");
	}

	public static void OnAchievements(object[] args) {
		string joined = args == null ? "" : string.Join(",", args);
		Debug.Log("PlatfomFacade.OnAchievements(" + joined + ")");
	}
}
