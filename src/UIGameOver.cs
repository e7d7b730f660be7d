using UnityEngine;

public class UIGameOver : UIBase {
	public UILabel numCoins;
	public UIController uiCtrl;

	public void show () {
		gameObject.SetActive(true);
		numCoins.text = UIPlaying.countCoins.ToString();
	}

	public void hide () {
		gameObject.SetActive(false);
	}

	public void onEnterSaveMe () {
		GameController.instance.changeState(GameState.State.SaveMe);
	}

	/// <summary>
	/// isGameOver true: the player declined and the run is over; false: a life was spent and
	/// the car recovers.
	/// </summary>
	public void onExitSaveMe (bool isGameOver) {
		if (isGameOver) {
			GameController.instance.changeState(GameState.State.Over);
			uiCtrl.gameOver();
		} else {
			GameController.instance.changeState(GameState.State.Recover);
		}
	}
}
