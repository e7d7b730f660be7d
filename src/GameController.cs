using UnityEngine;

/// <summary>
/// The start of the game: loads the save data, feeds the smoothed frame time and changes the
/// game state through changeState, which calls UIController's hooks.
/// </summary>
public class GameController : MonoBehaviour {
	public static GameController instance;
	public static bool isUseFixedUpdate = false;	// false: movers move in Update

	public GameProp gameProp;
	public UIController uiCtrl;

	void Awake () {
		instance = this;
		GameData.loadData();
	}

	void Start () {
		gameProp.init();
		changeState(GameState.State.UI);
		uiCtrl.uiMainMenu.show();
	}

	void Update () {
		MySmoothDeltaTime.insertDeltaTime(Time.deltaTime);
		if (GameState.state == GameState.State.Play) {
			EventManager.onPlayTimeUpdate(Time.deltaTime);
		}
	}

	/// <summary>
	/// Keeps the old state in preState, then calls the old state's exit hook and the new one's
	/// enter hook. States without hooks (Null, SaveMe, Tutorial) call none.
	/// </summary>
	public void changeState (GameState.State newState) {
		GameState.preState = GameState.state;
		GameState.state = newState;

		switch (GameState.preState) {
		case GameState.State.Crash: uiCtrl.onCrashExit(); break;
		case GameState.State.Over: uiCtrl.onOverExit(); break;
		case GameState.State.Pause: uiCtrl.onPauseExit(); break;
		case GameState.State.Play: uiCtrl.onPlayExit(); break;
		case GameState.State.Prepare: uiCtrl.onPrepareExit(); break;
		case GameState.State.Recover: uiCtrl.onRecoverExit(); break;
		case GameState.State.UI: uiCtrl.onUIExit(); break;
		}

		switch (newState) {
		case GameState.State.Crash: uiCtrl.onCrashEnter(); break;
		case GameState.State.Over: uiCtrl.onOverEnter(); break;
		case GameState.State.Pause: uiCtrl.onPauseEnter(); break;
		case GameState.State.Play: uiCtrl.onPlayEnter(); break;
		case GameState.State.Prepare: uiCtrl.onPrepareEnter(); break;
		case GameState.State.Recover: uiCtrl.onRecoverEnter(); break;
		case GameState.State.UI: uiCtrl.onUIEnter(); break;
		}

		if (newState == GameState.State.Prepare) {
			// A new run starts with no item still active from the last one.
			gameProp.reset();
			EventManager.onGameStart();
		} else if (newState == GameState.State.Over) {
			EventManager.onGameOver();
			// isFirstStartGame is cleared once a first run is over.
			if (GameData.isFirstStartGame) {
				GameData.isFirstStartGame = false;
				GameData.saveData();
			}
		} else if (newState == GameState.State.Recover) {
			EventManager.onRecoverEnter();
		}
	}
}
