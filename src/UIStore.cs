using UnityEngine;

public class UIStore : UIBase {
	public enum EnterMode {
		EnterForPlay
	}

	/// <summary>
	/// Price per GameProp.Type: DriveFog, Hide, Life, Magnet. UISaveMe sells the life at [2].
	/// </summary>
	public static int[] itmesPrice = { 200, 200, 300, 200 };

	public UILabel coinsNum;

	// Both arguments only say how the store was entered; the store opens the same way.
	public void show (EnterMode mode, bool isFromMenu) {
		gameObject.SetActive(true);
		updateCoins();
	}

	public void updateCoins () {
		coinsNum.text = GameData.goldAmounts.ToString();
	}
}
