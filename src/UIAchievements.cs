/*
 * Builds the achievements list panel once and refreshes each row's completed state every time the
 * panel is shown. On first show, createItems clones the row template once per entry in
 * AchievementsSystem.achievementsContents under the grid. show then reads GameData.achivements for
 * each index to set the row's look and its name text. The back button and the Escape key both hide
 * the panel and show the main menu.
 */
using UnityEngine;

public class UIAchievements : UIBase {

	public UIAchievementsItem itemTemplate;

	public GameObject btBack;
	public UIController uiCtrl;

	public UIAchievementsItem[] listItems;
	
	public UIGrid grid;
	public UIScrollView scrollview;
	
	bool isInit = false;

	void Awake () {
		AddBtnDelegateEvent(btBack, Event_Click);
	}

	void createItems () {
		UIAchievementsItem top = null;
		UIAchievementsItem bottom = null;
		
		// Rows are stored at the same index as their achievement, so show can use i for listItems,
		// achievementsContents, GameData.achivements and the ACHIVMENT_TYPE cast alike.
		this.listItems = new UIAchievementsItem[AchievementsSystem.achievementsContents.Length];

		for(int i = AchievementsSystem.achievementsContents.Length - 1; i >= 0; i--)
		{
			UIAchievementsItem t = (UIAchievementsItem)Object.Instantiate(this.itemTemplate);
			t.Name.text = AchievementsSystem.achievementsContents[i].name;
			t.Describe.text = AchievementsSystem.achievementsContents[i].describe;
			t.Bonus.text = AchievementsSystem.achievementsContents[i].bonus.ToString();

			t.transform.parent = this.grid.transform;
			// Setting transform.parent keeps the world scale, so local scale is reset to 1 to
			// match the grid.
			t.transform.localScale = Vector3.one;
			
			if(i == 0){
				bottom = t;
			}else if(i == AchievementsSystem.achievementsContents.Length-1){
				top = t;
			}
			
			this.listItems[i] = t;
		}
		
		// Lays out all new children, then scrolls the view back to its start.
		this.grid.Reposition();
		this.scrollview.ResetPosition();
	}

	public void hide()
	{
		this.gameObject.SetActive(false);
	}
	
	void init () {
		// Rows are created only on the first call; later shows reuse them.
		if(!this.isInit)
		{
			createItems();
			this.isInit = true;
		}
	}
	
	public void show()
	{
		this.gameObject.SetActive(true);

		init();
		for(int i=0; i < this.listItems.Length; ++i)
		{
			if(GameData.achivements[i])
			{
				this.listItems[i].setCompleteAchievement();
				// A completed row gets its plain name back, which drops any progress text added
				// while it was incomplete.
				this.listItems[i].Name.text = AchievementsSystem.achievementsContents[i].name;
			}
			else
			{
				this.listItems[i].setUnCompleteAchievement();
				this.listItems[i].Name.text = AchievementsSystem.achievementsContents[i].name+AchievementsSystem.getAchievementProgress((ACHIVMENT_TYPE)i);
			}
		}

	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			hide();
			uiCtrl.uiMainMenu.show();
		}
	}
	
	public void Event_Click (GameObject btn) {
		AudioController.playSound(AudioName.ButtonPress);
		
	   
		if (btn == btBack) {
			hide();
			uiCtrl.uiMainMenu.show();
		}
		
	}
}
