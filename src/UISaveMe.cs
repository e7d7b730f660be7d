/*
 * Offers the player a second chance after a game over, either by spending a stored Life prop or by
 * buying one with coins and using it at once. show picks the first window by whether a Life prop
 * is held. showWindow then switches among three panels and records the one in view in
 * currentWindow. Each click handler and the Escape key set isGameOver before calling hide, which
 * deactivates the panel and passes that outcome to uiCtrl.uiGameOver.onExitSaveMe. When coins fall
 * short, a hint dialog offers the more-coins window, and closing that window returns to the buy
 * window.
 */
using UnityEngine;

public class UISaveMe : UIBase
{
	const float timeMoveIn=0.5f;
	const float timeMoveOut=0.5f;
	const float timeToHide=5.0f;
	/// <summary>
	/// Window ids kept in currentWindow; windowNone (-1) matches no window, so the next showWindow
	/// call always takes effect.
	/// </summary>
	const int windowBuyFlag=1,windowMoreCoinsFlag=2,windowNone=-1,windowYeahFlag=0;

	public GameObject btBuy;
	public GameObject btExit_Buy,btExit_MoreCoins,btExit_Yeah;
	public GameObject btNo,btYeah,btYes;
	public UILabel buyWindowDescribe,yeahWindowDescribe;
	public GameObject dialogHintBuy;
	public GameObject windowBuyObject,windowMoreCoinsObject,windowYeahObject;

	float countDownFlag;
	bool isGameOver;
	bool isUserOperated;
	public UIController uiCtrl;
	public UIMoreCoins uiMoreCoins;
	/// <summary>
	/// Id of the panel now in view; showWindow ignores requests for this same id.
	/// </summary>
	int currentWindow=windowNone;

	void Awake(){
		InitAwake();
		AddBtnDelegateEvent(btBuy,Event_Click);
		AddBtnDelegateEvent(btExit_Buy,Event_Click);
		AddBtnDelegateEvent(btExit_MoreCoins,Event_Click);
		AddBtnDelegateEvent(btExit_Yeah,Event_Click);
		AddBtnDelegateEvent(btNo,Event_Click);
		AddBtnDelegateEvent(btYeah,Event_Click);
		AddBtnDelegateEvent(btYes,Event_Click);
	}

	public void hide(){
		gameObject.SetActive(false);
		// Callers must set isGameOver before calling hide, because its current value is what gets
		// reported here.
		uiCtrl.uiGameOver.onExitSaveMe(isGameOver);
	}

	public void hideMoreCoinsWindow(){
		showWindow(windowBuyFlag);
	}

	void setButtonsEnable(bool enable){
	}

	public void show(){
		gameObject.SetActive(true);
		countDownFlag = timeToHide;
		isUserOperated = false;
		// Reset so the showWindow call below always runs, even if the last visit ended on the same
		// window.
		currentWindow = windowNone;
		if(GameController.instance.gameProp.hasProp(GameProp.Type.Life)){
			showWindow(windowYeahFlag);
		}
		else{
			showWindow(windowBuyFlag);
		}
		dialogHintBuy.SetActive (false);
		uiCtrl.uiGameOver.onEnterSaveMe();
	}

	public void showWindow(int newWindow){
		// A request for the window already shown does nothing, so the count labels are refreshed
		// only on a change.
		if(newWindow!=currentWindow){
			currentWindow=newWindow;
			switch(newWindow){
			case windowYeahFlag:
				windowYeahObject.SetActive(true);
				windowBuyObject.SetActive(false);
				windowMoreCoinsObject.SetActive(false);
				setButtonsEnable(true);
				uiMoreCoins.onHide();
				updateYeahWindowDescribe(GameProp.instance.getPropAmounts(GameProp.Type.Life));
				break;
			case windowBuyFlag:
				windowYeahObject.SetActive(false);
				windowBuyObject.SetActive(true);
				windowMoreCoinsObject.SetActive(false);
				setButtonsEnable(true);
				uiMoreCoins.onHide();
				updateBuyWindowDescribe(GameData.goldAmounts);
				break;
			case windowMoreCoinsFlag:
				windowYeahObject.SetActive(false);
				// The buy panel stays active beneath the more-coins panel; only the Yeah panel is
				// turned off.
				windowBuyObject.SetActive(true);
				windowMoreCoinsObject.SetActive(true);
				setButtonsEnable(false);  
				uiMoreCoins.onShow();
				break;
			}
		}
	}

	public void Event_Click (GameObject btn) {
		if(btn == btYeah){
			isUserOperated=true;
			isGameOver=false;
			// Reviving this way consumes one stored Life prop.
			GameController.instance.gameProp.useProp(GameProp.Type.Life);
			hide();
		}
		if(btn == btBuy){
			isUserOperated=true;
			// The life is bought and used at once, so the stored life count ends where it began.
			// For example, 500 coins at a price of 300 leaves 200 saved.
			if(GameData.goldAmounts>=UIStore.itmesPrice[(int)GameProp.Type.Life]){
				isGameOver=false;
				GameController.instance.gameProp.buyProp(GameProp.Type.Life, 1);
				GameData.saveGoldAmounts(GameData.goldAmounts-UIStore.itmesPrice[(int)GameProp.Type.Life]);
				EventManager.onUseGold(UIStore.itmesPrice[(int)GameProp.Type.Life]);
				GameController.instance.gameProp.useProp(GameProp.Type.Life);
				hide();
			}
			else{
				// With too few coins nothing is charged; the hint dialog waits for btYes (get more
				// coins) or btNo (dismiss).
				dialogHintBuy.SetActive(true);
				setButtonsEnable(false);
			}
		}
		if(btn == btExit_Yeah){
			isUserOperated=true;
			isGameOver=true;
			hide();
		}
		if(btn == btExit_Buy){
			isUserOperated=true;
			isGameOver=true;
			hide();
		}
		// Leaving the more-coins window returns to the buy window and does not end the game.
		if(btn == btExit_MoreCoins){
			isUserOperated=true;
			showWindow(windowBuyFlag);
		}
		if(btn == btYes){
			dialogHintBuy.SetActive(false);
			showWindow(windowMoreCoinsFlag);
		}
		if(btn == btNo){
			dialogHintBuy.SetActive(false);
			setButtonsEnable(true);
		}
	}

	void waitAutoHide(){
		StopCoroutine("waitAutoFuncHide");
		StartCoroutine("waitAutoFuncHide",timeToHide);
	}

	void waitMoveIn(){
		StopCoroutine("waitFuncMoveIn");
		StartCoroutine("waitFuncMoveIn",timeMoveIn);
	}

	void waitMoveOut(){
		StopCoroutine("waitFuncMoveOut");
		StartCoroutine("waitFuncMoveOut",timeMoveOut);
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			isUserOperated = true;
			// Escape closes the innermost layer first: the more-coins window (only while
			// UIMoreCoins.isFreeze is false), then the hint dialog, and otherwise ends the game.
			// With the hint open, one press closes it and a second press hides the panel with
			// isGameOver true.
			if(currentWindow==windowMoreCoinsFlag){ 
				if(!UIMoreCoins.isFreeze){
					showWindow(windowBuyFlag);
				} 
			}
			else if(dialogHintBuy.activeSelf){
				dialogHintBuy.SetActive(false);
				setButtonsEnable(true);
			}
			else{ 
				isGameOver=true;
				hide(); 
			}
		}
	}

	void updateBuyWindowDescribe(int countCoins){
		buyWindowDescribe.text="You have "+countCoins.ToString()+" coin(s)";
	}

	/// <summary>
	/// Public so other code can refresh the coin label after the gold amount changes.
	/// </summary>
	public void updateCoins(){
		updateBuyWindowDescribe(GameData.goldAmounts);
	}

	void updateYeahWindowDescribe(int countLife){
		yeahWindowDescribe.text="You have "+countLife.ToString()+" item(s)";
	}
}
