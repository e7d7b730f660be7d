/*
 * Build makes each object with make, adds its components and sets the references between them
 * before anything is activated. buildScreens hangs every UI screen, label and achievement hint
 * under the UI object. Helpers that create a screen, hint or label all go through make. The
 * returned Scene keeps the pieces Program drives directly. Program must call Build once, then step
 * the host so that each Start runs.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's one scene, built as Unity would load it: every object is made under an inactive
/// root and wired, then the root is activated so that each Awake runs with its references set.
/// </summary>
public class Scene {
	/// <summary>
	/// Parent of every object in the scene; it is kept inactive until the end of Build.
	/// </summary>
	public GameObject root;
	public GameObject templates;	// inactive holder of the templates the game clones
	public GameController gameCtrl;
	public UIController uiCtrl;
	public CarController carCtrl;
	public GoldCreater goldCreater;

	public static Scene Build() {
		Scene scene = new Scene();
		scene.root = new GameObject("Scene");
		// While the root is inactive, AddComponent defers each Awake, so references set later in
		// Build are in place when Awake runs.
		scene.root.SetActive(false);
		scene.templates = scene.make("Templates", scene.root);
		// Templates keeps its own inactive flag after the root is activated, so template
		// components never run; only their clones do.
		scene.templates.SetActive(false);

		scene.gameCtrl = scene.make("GameController", scene.root).AddComponent<GameController>();
		// This must be set before activation, because GameController.Start calls gameProp.init.
		scene.gameCtrl.gameProp = scene.gameCtrl.gameObject.AddComponent<GameProp>();
		scene.uiCtrl = scene.make("UI", scene.root).AddComponent<UIController>();
		// This must be set before activation, because Start calls changeState and
		// uiCtrl.uiMainMenu.show through it.
		scene.gameCtrl.uiCtrl = scene.uiCtrl;
		// buildScreens parents its screens under uiCtrl's object, so it needs uiCtrl assigned
		// first.
		scene.buildScreens();

		scene.carCtrl = scene.make("CarController", scene.root).AddComponent<CarController>();
		// CarController.Update uses this reference to switch a recovered car back to Play.
		scene.carCtrl.gameCtrl = scene.gameCtrl;
		GameObject car = scene.make("Car", scene.carCtrl.gameObject);
		car.layer = 9;
		car.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
		// GameData.insertScore reads carType from currentCar when it records a score.
		scene.carCtrl.currentCar = car.AddComponent<Car>();
		scene.make("Road", scene.root).AddComponent<RoadController>();

		scene.goldCreater = scene.make("Golds", scene.root).AddComponent<GoldCreater>();
		scene.goldCreater.carCtrl = scene.carCtrl;
		scene.goldCreater.goldStorageOject = scene.make("GoldStorage", scene.root);
		// The coin template sits under the inactive Templates object.
		scene.goldCreater.goldTemplate = scene.make("Gold", scene.templates);
		scene.goldCreater.goldTemplate.AddComponent<Gold>();
		BoxCollider coin = scene.goldCreater.goldTemplate.AddComponent<BoxCollider>();
		coin.size = new Vector3(1.2f, 1.2f, 1.2f);
		// As a trigger, the coin reports overlaps instead of blocking the car's collider.
		coin.isTrigger = true;

		AudioController audio = scene.make("Audio", scene.root).AddComponent<AudioController>();
		audio.gameObject.AddComponent<AudioSource>();
		// Making one clip per AudioName name, in enum order, lets playSound index clips with
		// (int)name for every name.
		string[] names = Enum.GetNames(typeof(AudioName));
		audio.clips = new AudioClip[names.Length];
		for (int i = 0; i < names.Length; i++) {
			audio.clips[i] = new AudioClip { name = names[i] };
		}

		// Activation runs every pending Awake; GameController's Awake loads the save data here.
		scene.root.SetActive(true);
		return scene;
	}

	private void buildScreens() {
		GameObject ui = uiCtrl.gameObject;
		uiCtrl.uiMainMenu = screen<UIMainMenu>("MainMenu");
		uiCtrl.uiStore = screen<UIStore>("Store");
		// updateCoins writes the saved gold into this label.
		uiCtrl.uiStore.coinsNum = label("CoinsNum", uiCtrl.uiStore.gameObject);
		uiCtrl.uiOptions = screen<UIOptions>("Options");
		uiCtrl.uiPause = screen<UIPause>("Pause");
		uiCtrl.uiReadyGo = screen<UIReadyGo>("ReadyGo");
		// "Ready, Go!" zooms in over its tween's second, then the screen closes.
		TweenScale zoom = make("Text", uiCtrl.uiReadyGo.gameObject).AddComponent<TweenScale>();
		// Disabled, the tween stays idle until it is played, then scales from zero to its default
		// scale of one.
		zoom.enabled = false;
		zoom.from = Vector3.zero;

		UIAchievements achievements = uiCtrl.uiAchievements = screen<UIAchievements>("Achievements");
		achievements.uiCtrl = uiCtrl;
		achievements.btBack = make("Back", achievements.gameObject);
		achievements.grid = make("Grid", achievements.gameObject).AddComponent<UIGrid>();
		achievements.scrollview = achievements.grid.gameObject.AddComponent<UIScrollView>();
		// The achievement item template lives under Templates, so it stays inactive and is only
		// cloned.
		UIAchievementsItem item = achievements.itemTemplate = make("Item", templates).AddComponent<UIAchievementsItem>();
		item.background_Success = make("Success", item.gameObject);
		item.background_UnSuccess = make("UnSuccess", item.gameObject);
		item.Name = label("Name", item.gameObject);
		item.Describe = label("Describe", item.gameObject);
		item.Bonus = label("Bonus", item.gameObject);

		UIScores scores = uiCtrl.uiScores = screen<UIScores>("Scores");
		scores.uiCtrl = uiCtrl;
		scores.btBack = make("Back", scores.gameObject);
		// Ten slots each, one per entry of GameData.scores; Program reads indices 0 to 9.
		scores.names = new UILabel[10];
		scores.scores = new UILabel[10];
		for (int i = 0; i < 10; i++) {
			scores.names[i] = label("Name" + i, scores.gameObject);
			scores.scores[i] = label("Score" + i, scores.gameObject);
		}

		UIPlaying playing = uiCtrl.uiPlaying = screen<UIPlaying>("Playing");
		// hideButtons and showButtons toggle this object.
		playing.buttons = make("Buttons", playing.gameObject);
		playing.lifeCount = label("LifeCount", playing.gameObject);
		playing.blood = make("Blood", playing.gameObject);
		playing.shiftUp = make("ShiftUp", playing.gameObject);

		UIGameOver gameOver = uiCtrl.uiGameOver = screen<UIGameOver>("GameOver");
		gameOver.uiCtrl = uiCtrl;
		gameOver.numCoins = label("NumCoins", gameOver.gameObject);

		UISaveMe saveMe = uiCtrl.uiSaveMe = screen<UISaveMe>("SaveMe");
		saveMe.uiCtrl = uiCtrl;
		// The MoreCoins screen is parented under the UI object, not under SaveMe.
		saveMe.uiMoreCoins = screen<UIMoreCoins>("MoreCoins");
		saveMe.windowYeahObject = make("WindowYeah", saveMe.gameObject);
		saveMe.btYeah = make("Yeah", saveMe.windowYeahObject);
		// Both windows have a child named Exit; Program clicks the one in whichever window is
		// active.
		saveMe.btExit_Yeah = make("Exit", saveMe.windowYeahObject);
		saveMe.yeahWindowDescribe = label("Describe", saveMe.windowYeahObject);
		saveMe.windowBuyObject = make("WindowBuy", saveMe.gameObject);
		saveMe.btBuy = make("Buy", saveMe.windowBuyObject);
		saveMe.btExit_Buy = make("Exit", saveMe.windowBuyObject);
		saveMe.buyWindowDescribe = label("Describe", saveMe.windowBuyObject);
		saveMe.dialogHintBuy = make("HintBuy", saveMe.windowBuyObject);
		saveMe.btYes = make("Yes", saveMe.dialogHintBuy);
		saveMe.btNo = make("No", saveMe.dialogHintBuy);
		saveMe.windowMoreCoinsObject = make("WindowMoreCoins", saveMe.gameObject);
		saveMe.btExit_MoreCoins = make("Exit", saveMe.windowMoreCoinsObject);

		// The out arguments fill uiCtrl's name and bonus label fields directly.
		uiCtrl.uiAchievementsHintDefaultObject = hint("HintDefault", out uiCtrl.nameAchievementsHintDefault, out uiCtrl.bonusAchievementsHintDefault);
		uiCtrl.uiAchievementsHintUIObject = hint("HintUI", out uiCtrl.nameAchievementsHintUI, out uiCtrl.bonusAchievementsHintUI);
	}

	/// <summary>A screen starts hidden until the game shows it.</summary>
	private T screen<T>(string name) where T : Component {
		GameObject go = make(name, uiCtrl.gameObject);
		// Hiding the object before AddComponent keeps the screen inactive once the root is
		// activated, so its Awake waits until the screen is shown.
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	/// <summary>An achievement notice: a sliding panel (its tween idle) with a name and a bonus.</summary>
	private GameObject hint(string name, out UILabel achievementName, out UILabel bonus) {
		GameObject go = make(name, uiCtrl.gameObject);
		GameObject panel = make("Panel", go);
		TweenPosition slide = panel.AddComponent<TweenPosition>();
		slide.enabled = false;
		// The slide goes from the default zero position to 100 units down.
		slide.to = new Vector3(0, -100, 0);
		achievementName = label("Name", panel);
		bonus = label("Bonus", panel);
		return go;
	}

	private UILabel label(string name, GameObject parent) {
		return make(name, parent).AddComponent<UILabel>();
	}

	/// <summary>
	/// Only the transform parent is set, so a new object follows its parent's active state.
	/// </summary>
	public GameObject make(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
