using UnityEngine;

/// <summary>
/// The in-run HUD. The score grows with the distance while playing; showSpeedf is the needle's
/// speed in km/h.
/// </summary>
public class UIPlaying : UIBase {
	public static int countCoins;			// coins picked up this run
	public static int countCoins_PreSave;	// part of countCoins already added to saved gold
	public static float score;
	public static float showSpeedf;

	public GameObject buttons;		// the in-run buttons
	public UILabel lifeCount;
	public GameObject blood;
	public GameObject shiftUp;

	void Update () {
		if (GameState.state == GameState.State.Play) {
			score += CarController.carSpeed * MySmoothDeltaTime.deltaTime;
			EventManager.onScoreUpdate(score);
		}
		// carSpeed is in m/s.
		showSpeedf = CarController.carSpeed * 3.6f;
	}

	public void show () {
		gameObject.SetActive(true);
	}

	public void hideButtons () {
		buttons.SetActive(false);
	}

	public void showButtons () {
		buttons.SetActive(true);
	}

	public void onUpdateBlood () {
		// Blood shows only while crashed.
		blood.SetActive(GameState.state == GameState.State.Crash);
	}

	public void onUpdateItemLifeCount () {
		lifeCount.text = GameProp.instance.getPropAmounts(GameProp.Type.Life).ToString();
	}

	/// <summary>
	/// A new run: score, coins and distance back to 0, and no blood from the last crash.
	/// </summary>
	public void onResetRecord () {
		blood.SetActive(false);
		score = 0;
		countCoins = 0;
		countCoins_PreSave = 0;
		RoadController.distance = 0;
	}

	public void showShiftUp () {
		shiftUp.SetActive(true);
	}
}
