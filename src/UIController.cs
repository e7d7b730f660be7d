/*
 * Central UI hub: it holds the panel references and a static instance. It reacts to game-state
 * enter and exit callbacks and saves scores and coins at the end of a run. Achievement events come
 * in through the handler registered with AchievementsSystem in Awake. Each event is queued in
 * hintList, and Update shows the queued hints one at a time. Which hint object is used depends on
 * whether GameState is UI.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

using System.Collections.Generic;

public class UIController : MonoBehaviour 
{
	/// <summary>
	/// Static queue filled by obtainAchievement and drained by Update, which takes one entry at a
	/// time only when the hint tween is not running.
	/// </summary>
	public static List<AchievementsSystem.AchievementsContent> hintList = new List<AchievementsSystem.AchievementsContent>();
	
	public GameController gameCtrl;
	
	public UIMainMenu uiMainMenu;
	public UIStore uiStore;
	public UIOptions uiOptions;
	public UIAchievements uiAchievements;
	public UIScores uiScores;
	public UIPause uiPause;

	public UIPlaying uiPlaying;
	public UIReadyGo uiReadyGo;
	public UISaveMe uiSaveMe;
	public UIGameOver uiGameOver;
	
	public GameObject uiAchievementsHintDefaultObject;
	public GameObject uiAchievementsHintUIObject;
	
	public UILabel nameAchievementsHintDefault;
	public UILabel bonusAchievementsHintDefault;
	
	public UILabel nameAchievementsHintUI;
	public UILabel bonusAchievementsHintUI;

	/// <summary>
	/// Assigned in Awake, so it points to the most recent instance to wake.
	/// </summary>
	public static UIController instance;
	
	/// <summary>
	/// True after the first gameOver of a run; onPrepareEnter clears it together with
	/// preInserScore, which holds the score recorded at the previous gameOver.
	/// </summary>
	public bool hasUseLife;
	public int preInserScore;

	void Awake()
	{
		instance = this;
		gameCtrl = GameController.instance;
		
		// Clearing first makes this instance's obtainAchievement the only registered handler.
		AchievementsSystem.unRegisterAllObtainAchievementMethod();
		AchievementsSystem.registerObtainAchievementMethod(obtainAchievement);
	}

	public void backToMenu()
	{
		tomainmenu();
		uiMainMenu.show();
	}
	
	public void backToOver()
	{
		uiGameOver.show();	
		uiPlaying.show();
		uiPlaying.hideButtons();	
	}
	
	public void backToStore()
	{
		this.uiMainMenu.gameObject.SetActive(false);
		uiStore.show(UIStore.EnterMode.EnterForPlay, true);
	}
	
	/// <summary>
	/// Example: the first game over at 500 inserts 500 and stores preInserScore = 500. After a
	/// revive, dying at 800 calls replaceScore(800, 500).
	/// </summary>
	public void gameOver()
	{
		if (!hasUseLife) {
			GameData.insertScore((int)UIPlaying.score);		
		}
		else{//续命状态下得到的分数为两者较大的那个，而不再是相加
			GameData.replaceScore((int)UIPlaying.score, preInserScore);	
		}
		preInserScore = (int)UIPlaying.score;
		
		// Only the coins gained since the last save are added, so repeated saves within one run do
		// not double count. They are marked saved first, as the save can unlock a bonus that is
		// saved on its own.
		int newCoins = UIPlaying.countCoins - UIPlaying.countCoins_PreSave;
		UIPlaying.countCoins_PreSave = UIPlaying.countCoins;
		GameData.saveGoldAmounts(GameData.goldAmounts + newCoins);
		GameData.saveOwnedItems(gameCtrl.gameProp.getPropsInPack());
		
		uiGameOver.show();
		uiPlaying.hideButtons();
		
		hasUseLife = true;
		
		PlatfomFacade.InnerGameOver();
	}
	
	/// <summary>
	/// True while hints are queued or the hint tween for the current state is still playing.
	/// </summary>
	public bool isAchievementsHinting()
	{
		if(GameState.state == GameState.State.UI)
		{
			return hintList.Count != 0 || uiAchievementsHintUIObject.GetComponentInChildren<TweenPosition>().enabled;
		}
		else
		{
			return hintList.Count != 0 || uiAchievementsHintDefaultObject.GetComponentInChildren<TweenPosition>().enabled;
		}
	}

	/// <summary>
	/// Bonus coins go straight into saved gold while in UI state. Otherwise they are added to the
	/// run's coins. In Over state they are also saved at once, because gameOver's save has already
	/// happened. Example: countCoins 30, PreSave 20, bonus 5 gives countCoins 35, saves 15 more
	/// gold, and sets PreSave to 35.
	/// </summary>
	private void obtainAchievement(ACHIVMENT_TYPE type)
	{
		OnAchievement(type);
		// The enum value is the index into achievementsContents.
		AchievementsSystem.AchievementsContent content = AchievementsSystem.achievementsContents[(int)type];
		hintList.Add(content);
		if(GameState.state == GameState.State.UI)
		{
			GameData.saveGoldAmounts(GameData.goldAmounts + content.bonus);
			uiStore.coinsNum.text = GameData.goldAmounts.ToString();
		}
		else
		{
			UIPlaying.countCoins += content.bonus;
			if(GameState.state == GameState.State.Over)
			{
				uiGameOver.numCoins.text = UIPlaying.countCoins.ToString();
				int newCoins = UIPlaying.countCoins - UIPlaying.countCoins_PreSave;
				UIPlaying.countCoins_PreSave = UIPlaying.countCoins;
				GameData.saveGoldAmounts(GameData.goldAmounts + newCoins);
				GameData.saveData();
			}
		}
		
	}
	
	public void OnAchievement(ACHIVMENT_TYPE ach)
	{
		object[] args = new object[] {(int)ach, (int)UIPlaying.score};
		PlatfomFacade.OnAchievements(args);
	}

	public void onCrashEnter()
	{
		this.uiPlaying.onUpdateBlood();
	}
	
	public void onCrashExit()
	{
	}
	
	public void onOverEnter()
	{
	}
	
	public void onOverExit()
	{
	}
	
	public void onPauseEnter()
	{
	}
	
	public void onPauseExit()
	{
	}
	
	public void onPlayEnter()
	{	
	}
	
	/// <summary>
	/// Because gameOver already moved countCoins_PreSave forward, only coins gained since then are
	/// added here.
	/// </summary>
	public void onPlayExit()
	{
		GameData.saveStatistics();
		
		int newCoins = UIPlaying.countCoins - UIPlaying.countCoins_PreSave;
		UIPlaying.countCoins_PreSave = UIPlaying.countCoins;
		GameData.saveGoldAmounts(GameData.goldAmounts + newCoins);
		GameData.saveOwnedItems(gameCtrl.gameProp.getPropsInPack());
		GameData.saveData();
	}
	
	public void onPrepareEnter()
	{
		this.uiPlaying.onResetRecord();
		this.hasUseLife = false;
		this.preInserScore = 0;
	}
	
	public void onPrepareExit()
	{  
	}
	
	/// <summary>
	/// Only panels whose GameObject is currently active are refreshed.
	/// </summary>
	public void onPurchaseSuccess(int gainGolds)
	{
		if(uiStore != null && uiStore.gameObject.active)
		{
			this.uiStore.updateCoins();
		}
		
		if(uiSaveMe != null && uiSaveMe.gameObject.active)
		{
			this.uiSaveMe.updateCoins();
		}
	}
	
	public void onRecoverEnter()
	{
		this.uiPlaying.onUpdateBlood();
		this.uiPlaying.onUpdateItemLifeCount();
	}
	
	public void onRecoverExit()
	{
	}
	
	public void onUIEnter()
	{
		AudioController.playSound(AudioName.Music_Menu);
	}
	
	public void onUIExit()
	{
	}
	
	public void pause()
	{
		// 提交统计
		PlatfomFacade.InnerGamePause();
		
		this.uiPause.show();
		this.uiPlaying.hideButtons();
	}
	
	public void play()
	{
		this.uiPlaying.show();
		// The ready-go panel is skipped on the very first start of the game.
		if(!GameData.isFirstStartGame)
		{
			this.uiReadyGo.show();
		}
		
		PlatfomFacade.InnerGameRestart();
	}
	
	public void resume()
	{
		this.uiPause.hide();
		this.uiPlaying.showButtons();
	}
	
	public void retry()
	{
		this.uiPause.hide();
		this.uiGameOver.hide();
		this.uiPlaying.showButtons();
		
		this.uiReadyGo.show();

		PlatfomFacade.InnerGameRestart();
	}
	
	public void saveMe()
	{
		this.uiSaveMe.show();
	}
	
	public void shiftUp()
	{
		this.uiPlaying.showShiftUp();
	}
	
	public void tomainmenu()
	{
		PlatfomFacade.InnerGame2MainMenu();
		
		PlatfomFacade.OnBack2MainMenu();
	}

	/// <summary>
	/// The TweenPosition's enabled flag serves as a busy marker: a new hint is taken from the front
	/// of the queue only once the previous slide has stopped.
	/// </summary>
	void Update()
	{
		if(hintList.Count != 0)
		{
			if(GameState.state == GameState.State.UI)
			{
				if(!uiAchievementsHintUIObject.GetComponentInChildren<TweenPosition>().enabled)
				{
					uiAchievementsHintUIObject.GetComponentInChildren<TweenPosition>().ResetToBeginning();
					uiAchievementsHintUIObject.GetComponentInChildren<TweenPosition>().PlayForward();
					AchievementsSystem.AchievementsContent temp = hintList[0];
					hintList.RemoveAt(0);
					nameAchievementsHintUI.text = temp.name;
					bonusAchievementsHintUI.text = temp.bonus.ToString();
				}
			}
			else
			{
				if(!uiAchievementsHintDefaultObject.GetComponentInChildren<TweenPosition>().enabled)
				{
					uiAchievementsHintDefaultObject.GetComponentInChildren<TweenPosition>().ResetToBeginning();
					uiAchievementsHintDefaultObject.GetComponentInChildren<TweenPosition>().PlayForward();
					AchievementsSystem.AchievementsContent temp = hintList[0];
					hintList.RemoveAt(0);
					nameAchievementsHintDefault.text = temp.name;
					bonusAchievementsHintDefault.text = temp.bonus.ToString();
				}
			}
		}
	}
	
}
