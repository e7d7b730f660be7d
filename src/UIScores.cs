/*
 * Fills the high-score table with the ten stored scores, each shown with the name of the car that
 * set it, and returns to the main menu on Back or Escape.
 */
using UnityEngine;

public class UIScores : UIBase 
{
	string [] carsName={
		"Tiny Bee",
		"Blue Bird",
		"Snow White",
		"Rose Flame",
		"Silver Star",
		"Hot Sand",
		"Dark Knight"
	}; 
	public GameObject btBack;
	public UILabel [] names;
	public UILabel [] scores;
	public UIController uiCtrl;

	void Awake(){
		AddBtnDelegateEvent(btBack,Event_Click);
	}

	public void hide(){
		gameObject.SetActive(false);
	}

	public void show(){
		gameObject.SetActive(true);
		// Reads exactly ten entries, so GameData.scores, GameData.carsScore, names and scores must
		// each hold at least ten.
		for(int i=0;i<10;++i){
			scores[i].text=GameData.scores[i].ToString();
			// A score of zero counts as an empty slot and shows dashes instead of a car name.
			if(GameData.scores[i]==0){
				names[i].text="      -- --";
			}
			else{
				// carsScore holds an index into carsName, so each value must be 0 to 6.
				names[i].text=carsName[GameData.carsScore[i]];
			}
		}
	}

	public void Event_Click (GameObject btn) {
        AudioController.playSound(AudioName.ButtonPress);
		if( btn == btBack ) {
			hide();
			uiCtrl.uiMainMenu.show();
		}
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			hide();
			uiCtrl.uiMainMenu.show();
		}
	}
}
