/*
 * Tracks game events and unlocks achievements when their conditions hold. Gameplay code calls the
 * on... hooks. Some hooks unlock an achievement directly, some check saved totals in GameData, and
 * some only set per-run flags that onGameOver reads later. Every unlock goes through
 * obtainAchievement, which skips achievements already flagged in GameData.achivements, records new
 * ones and notifies the registered listeners. onGameStart must run at the start of each run so the
 * flags and counters from the previous run are cleared.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchievementsSystem
{
	/// <summary>
	/// Indexed by the integer value of ACHIVMENT_TYPE, so the order here must match that enum;
	/// obtainAchievement reads the name at (int)type.
	/// </summary>
	public static AchievementsSystem.AchievementsContent[] achievementsContents = { 
		new AchievementsSystem.AchievementsContent( "Very First", 50, "Finish one game") , 
		new AchievementsSystem.AchievementsContent( "Second Sight", 50, "Drive through the first tunnel")  , 
		new AchievementsSystem.AchievementsContent( "Jazz It Up", 250, "Use some tool first time")  , 
		new AchievementsSystem.AchievementsContent( "Safety First", 500, "Use 10 shields in total")  , 
		new AchievementsSystem.AchievementsContent( "No Risk", 1250, "Use 50 shields in total")  , 
		new AchievementsSystem.AchievementsContent( "See It", 250, "Use 5 fog lamps in total")  , 
		new AchievementsSystem.AchievementsContent( "World HD", 1000, "Use 20 fog lamps in total")  , 
		new AchievementsSystem.AchievementsContent( "Holy Light", 500, "Revive and go on driving once")  , 
		new AchievementsSystem.AchievementsContent( "Magnet Works", 250, "Get the magnet first time")  , 
		new AchievementsSystem.AchievementsContent( "Money? Money!", 250, "Collect 100 coins in one game")  , 
		new AchievementsSystem.AchievementsContent( "Damn It", 100, "Game over before overtaking")  , 
		new AchievementsSystem.AchievementsContent( "Road Side?!", 50, "Run into road edge and crash")  , 
		new AchievementsSystem.AchievementsContent( "In the Way!", 150, "Run into roadblock and crash")  , 
		new AchievementsSystem.AchievementsContent( "Got You!", 500, "Game over with a shield")  , 
		new AchievementsSystem.AchievementsContent( "Kick Ass", 250, "Drive 10 seconds at full speed")  , 
		new AchievementsSystem.AchievementsContent( "Speed Devil", 250, "Drive 30 seconds at full speed")  , 
		new AchievementsSystem.AchievementsContent( "Oh! Wind", 100, "Enter the acceleration zone")  , 
		new AchievementsSystem.AchievementsContent( "No Speeding", 100, "Enter the deceleration zone")  , 
		new AchievementsSystem.AchievementsContent( "Driver Novice", 250, "Score over 5,000")  , 
		new AchievementsSystem.AchievementsContent( "Driver Pro", 500, "Score over 10,000")  , 
		new AchievementsSystem.AchievementsContent( "Driver Master", 2500, "Score over 50,000")  , 
		new AchievementsSystem.AchievementsContent( "Joy Ride", 100, "Drive over 5km")  , 
		new AchievementsSystem.AchievementsContent( "Drive Safely", 1000, "Drive over 20km")  , 
		new AchievementsSystem.AchievementsContent( "Drive Tired", 2500, "Drive over 50km")  , 
		new AchievementsSystem.AchievementsContent( "Hit the Road", 1500, "Total distance is over 100km")  , 
		new AchievementsSystem.AchievementsContent( "Oh, boy!", 5000, "Total distance is over 10,000km")  , 
		new AchievementsSystem.AchievementsContent( "Kick Back", 200, "Play for 10 total minutes")  , 
		new AchievementsSystem.AchievementsContent( "Play 24-7", 5000, "Play for 2 total hours")  , 
		new AchievementsSystem.AchievementsContent( "For a Change", 250, "Change the controlled car")  , 
		new AchievementsSystem.AchievementsContent( "Dark Knight", 5000, "Buy Dark Knight")  , 
		new AchievementsSystem.AchievementsContent( "Hot Sand", 3500, "Buy Hot Sand")  , 
		new AchievementsSystem.AchievementsContent( "Silver Star", 2500, "Buy Silver Star")  , 
		new AchievementsSystem.AchievementsContent( "Rose Flame", 1500, "Buy Rose Flame")  , 
		new AchievementsSystem.AchievementsContent( "Snow White", 1000, "Buy Snow White")  , 
		new AchievementsSystem.AchievementsContent( "Blue Bird", 500, "Buy Blue Bird")  , 
		new AchievementsSystem.AchievementsContent( "Big Garage", 2500, "Own all cars")  , 
		new AchievementsSystem.AchievementsContent( "Build Wealth", 500, "Own 5,000 coins")  , 
		new AchievementsSystem.AchievementsContent( "Super Saving", 2500, "Own 100,000 coins")  , 
		new AchievementsSystem.AchievementsContent( "Chip in", 250, "Spend 5,000 coins in total")  , 
		new AchievementsSystem.AchievementsContent( "Spender", 1250, "Spend 100,000 coins in total") };
	/// <summary>
	/// Set by collision hooks and read at game over. onGameStart and onRecoverEnter clear it.
	/// </summary>
	private static bool isCollideRoadBlock;
	private static bool isCollideSide;
	/// <summary>
	/// True between onHideEnter and onHideExit. If it is still true at onGameOver, GotYou is
	/// unlocked.
	/// </summary>
	private static bool isInHide;
	/// <summary>
	/// Stays false for a run until onPassCar is called. onRecoverEnter does not clear it, so a pass
	/// made before reviving still counts.
	/// </summary>
	private static bool isPassCar;
	/// <summary>
	/// Number of onGetGoldUpdate calls since the last onGameStart.
	/// </summary>
	private static int oneGameGoldCount;
	/// <summary>
	/// Seconds accumulated by consecutive onSpeedUpUpdate calls. onSlowDownUpdate or onGameStart
	/// resets it to zero.
	/// </summary>
	private static float topSpeedTimeCount;
	/// <summary>
	/// Listeners run in registration order on each new unlock. The same method can be added more
	/// than once, and it is then called once per entry.
	/// </summary>
	private static List<AchievementsSystem.ObtainAchievementMethod> obtainAchievementMethods = new List<AchievementsSystem.ObtainAchievementMethod>();

	public struct AchievementsContent
	{
		public string name;
		public string describe;
		public int bonus;
		/// <summary>
		/// The parameters come in the order name, bonus, describe, which differs from the order the
		/// fields are declared in.
		/// </summary>
		public AchievementsContent(string _name, int _bonus, string _describe)
		{
			this.name = _name;
			this.describe = _describe;
			this.bonus = _bonus;
		}
	}

	/// <summary>
	/// Receives the achievement that was just unlocked. It is called after
	/// GameData.obtainAchievement has run for that index.
	/// </summary>
	public delegate void ObtainAchievementMethod(ACHIVMENT_TYPE type);

	/// <summary>
	/// Builds a progress suffix from saved totals using integer division. Distances divide by 1000,
	/// so a TotalDistance of 42,500 gives " (42/100)". Times divide by 60, so 754 seconds gives "
	/// (12/10)". Gold percentages divide by one hundredth of the goal, so 2,500 coins for
	/// BuildWealth gives " (50%)". Results are not capped, so 7,500 coins shows 150%. Types with no
	/// case return null, so callers must handle null.
	/// </summary>
	public static string getAchievementProgress(ACHIVMENT_TYPE type)
	{
		switch (type)
		{
		case ACHIVMENT_TYPE.HittheRoad:
			return " (" + (int)GameData.statistics[(int)STATISTICS_TYPE.TotalDistance] / 1000 + "/100)";
		case ACHIVMENT_TYPE.Ohboy:
			return " (" + (int)GameData.statistics[(int)STATISTICS_TYPE.TotalDistance] / 1000 + "/10000)";
		case ACHIVMENT_TYPE.KickBack:
			return " (" + (int)GameData.statistics[(int)STATISTICS_TYPE.TotalTime] / 60 + "/10)";
		case ACHIVMENT_TYPE.Play24_7:
			return " (" + (int)GameData.statistics[(int)STATISTICS_TYPE.TotalTime] / 60 + "/120)";
		case ACHIVMENT_TYPE.BuildWealth:
			return " (" + GameData.goldAmounts / 50 + "%)";
		case ACHIVMENT_TYPE.SuperSaving:
			return " (" + GameData.goldAmounts / 1000 + "%)";
		case ACHIVMENT_TYPE.Chipin:
			return " (" + (int)GameData.statistics[(int)STATISTICS_TYPE.UseGoldCount] / 50 + "%)";
		case ACHIVMENT_TYPE.Spender:
			return " (" + (int)GameData.statistics[(int)STATISTICS_TYPE.UseGoldCount] / 1000 + "%)";
		case ACHIVMENT_TYPE.SafetyFirst:
			return " (" + (int)GameData.statistics[(int)STATISTICS_TYPE.UseHideCount] + "/10)";
		case ACHIVMENT_TYPE.NoRisk:
			return " (" + (int)GameData.statistics[(int)STATISTICS_TYPE.UseHideCount] + "/50)";
		case ACHIVMENT_TYPE.SeeIt:
			return " (" + (int)GameData.statistics[(int)STATISTICS_TYPE.UseDriveFogCount] + "/5)";
		case ACHIVMENT_TYPE.WorldHD:
			return " (" + (int)GameData.statistics[(int)STATISTICS_TYPE.UseDriveFogCount] + "/20)";
		}
		return null;
	}

	/// <summary>
	/// Does nothing if the flag at this index is already set, so repeated calls from per-frame
	/// hooks are harmless once GameData records the unlock.
	/// </summary>
	public static void obtainAchievement(ACHIVMENT_TYPE type)
	{
		int index = (int)type;
		if (!GameData.achivements[index])
		{
			// The name is taken from achievementsContents at the same index, so the table must
			// have an entry for every enum value used.
			Debug.LogWarning("------->>>>>>Obtain achievement:" + AchievementsSystem.achievementsContents[index].name);
			GameData.obtainAchievement(index);
			for (int i = 0; i < AchievementsSystem.obtainAchievementMethods.Count; i++)
			{
				// Null entries are skipped rather than removed from the list.
				if (AchievementsSystem.obtainAchievementMethods[i] != null)
				{
					AchievementsSystem.obtainAchievementMethods[i](type);
				}
			}
		}
	}

	/// <summary>
	/// Car types 1 to 6 map to the six car achievements, from cheapest to most expensive. Any other
	/// value unlocks nothing in the switch.
	/// </summary>
	public static void onBuyCar(int carType)
	{
		switch (carType)
		{
		case 1:
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.BlueBird);
			break;

		case 2:
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.SnowWhite);
			break;

		case 3:
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.RoseFlame);
			break;

		case 4:
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.SilverStar);
			break;

		case 5:
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.HotSand);
			break;
		case 6:
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.DarkKnight);
			break;
		}
		// The check runs after every purchase, including car types outside 1 to 6.
		if (GameData.achivements[(int)ACHIVMENT_TYPE.BlueBird] && GameData.achivements[(int)ACHIVMENT_TYPE.SnowWhite] && GameData.achivements[(int)ACHIVMENT_TYPE.RoseFlame] && GameData.achivements[(int)ACHIVMENT_TYPE.SilverStar] && GameData.achivements[(int)ACHIVMENT_TYPE.HotSand] && GameData.achivements[(int)ACHIVMENT_TYPE.DarkKnight])
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.BigGarage);
		}
	}

	public static void onCollideRoadBlock()
	{
		AchievementsSystem.isCollideRoadBlock = true;
	}

	public static void onCollideSide()
	{
		AchievementsSystem.isCollideSide = true;
	}

	/// <summary>
	/// deltaDistance is not read. The per-run checks use RoadController.distance, where 5000
	/// matches the 5km entry. The lifetime checks use the saved TotalDistance statistic, which must
	/// already include this update.
	/// </summary>
	public static void onDistanceUpdate(float deltaDistance)
	{
		if (RoadController.distance > 5000f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.JoyRide);
		}
		if (RoadController.distance > 20000f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.DriveSafely);
		}
		if (RoadController.distance > 50000f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.DriveTired);
		}
		if (GameData.statistics[(int)STATISTICS_TYPE.TotalDistance] > 100000f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.HittheRoad);
		}
		// 10,000,000 is the 10,000km goal in the same units, and it agrees with the /1000 shown by
		// getAchievementProgress.
		if (GameData.statistics[(int)STATISTICS_TYPE.TotalDistance] > 10000000f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.Ohboy);
		}
	}

	public static void onEnterAccelerateRoad()
	{
		AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.OhWind);
	}

	public static void onEnterDecelerateRoad()
	{
		AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.NoSpeeding);
	}

	public static void onExitTunnel()
	{
		AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.SecondSight);
	}

	/// <summary>
	/// Evaluates the flags left by this run. DamnIt is unlocked when onPassCar was never called,
	/// and VeryFirst is unlocked after every game over.
	/// </summary>
	public static void onGameOver()
	{
		if (!AchievementsSystem.isPassCar)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.DamnIt);
		}
		if (AchievementsSystem.isCollideSide)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.RoadSide);
		}
		if (AchievementsSystem.isCollideRoadBlock)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.IntheWay);
		}
		// isInHide is only true here if onHideExit was not called before the game ended.
		if (AchievementsSystem.isInHide)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.GotYou);
		}
		AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.VeryFirst);
	}

	/// <summary>
	/// Must be called before each run so that flags and counters from an earlier run do not unlock
	/// achievements in this one.
	/// </summary>
	public static void onGameStart()
	{
		AchievementsSystem.isPassCar = false;
		AchievementsSystem.isCollideSide = false;
		AchievementsSystem.isCollideRoadBlock = false;
		AchievementsSystem.isInHide = false;
		AchievementsSystem.topSpeedTimeCount = 0f;
		AchievementsSystem.oneGameGoldCount = 0;
	}

	/// <summary>
	/// Each call counts as one coin. The 100th call in a run unlocks MoneyMoney, and later calls
	/// try again but are skipped inside obtainAchievement.
	/// </summary>
	public static void onGetGoldUpdate()
	{
		AchievementsSystem.oneGameGoldCount++;
		if (AchievementsSystem.oneGameGoldCount >= 100)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.MoneyMoney);
		}
	}

	public static void onGoldMagnet()
	{
		AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.MagnetWorks);
	}

	public static void onHideEnter()
	{
		AchievementsSystem.isInHide = true;
	}

	public static void onHideExit()
	{
		AchievementsSystem.isInHide = false;
	}

	public static void onPassCar()
	{
		AchievementsSystem.isPassCar = true;
	}

	/// <summary>
	/// deltaTime is not read. TotalTime is compared in seconds: 600 is 10 minutes and 7200 is 2
	/// hours. The comparisons are strict, so exactly 600 does not unlock KickBack.
	/// </summary>
	public static void onPlayTimeUpdate(float deltaTime)
	{
		if (GameData.statistics[(int)STATISTICS_TYPE.TotalTime] > 600f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.KickBack);
		}
		if (GameData.statistics[(int)STATISTICS_TYPE.TotalTime] > 7200f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.Play24_7);
		}
	}

	/// <summary>
	/// Clears the crash and hide flags so that a game over after reviving reports only what
	/// happened after the revive. isPassCar is left as it is.
	/// </summary>
	public static void onRecoverEnter()
	{
		AchievementsSystem.isInHide = false;
		AchievementsSystem.isCollideSide = false;
		AchievementsSystem.isCollideRoadBlock = false;
	}

	public static void onRecoverLife()
	{
		AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.HolyLight);
	}

	/// <summary>
	/// Uses strict comparisons, so holding exactly 5,000 coins does not unlock BuildWealth. One
	/// more coin does.
	/// </summary>
	public static void onSaveGoldUpdate()
	{
		if (GameData.goldAmounts > 5000)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.BuildWealth);
		}
		if (GameData.goldAmounts > 100000)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.SuperSaving);
		}
	}

	/// <summary>
	/// currentScore is compared directly, and each threshold must be exceeded. A score of 10,000
	/// unlocks DriverNovice but not DriverPro.
	/// </summary>
	public static void onScoreUpdate(float currentScore)
	{
		if (currentScore > 5000f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.DriverNovice);
		}
		if (currentScore > 10000f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.DriverPro);
		}
		if (currentScore > 50000f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.DriverMaster);
		}
	}

	/// <summary>
	/// Any slow-down resets the full-speed streak, so the 10 and 30 second goals need one unbroken
	/// run of speed-up updates.
	/// </summary>
	public static void onSlowDownUpdate()
	{
		AchievementsSystem.topSpeedTimeCount = 0f;
	}

	/// <summary>
	/// For example, with a deltaTime of 0.02, the 501st consecutive call brings the total to 10.02
	/// and unlocks KickAss. SpeedDevil needs the total to pass 30 in the same streak.
	/// </summary>
	public static void onSpeedUpUpdate(float deltaTime)
	{
		AchievementsSystem.topSpeedTimeCount += deltaTime;
		if (AchievementsSystem.topSpeedTimeCount > 10f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.KickAss);
		}
		if (AchievementsSystem.topSpeedTimeCount > 30f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.SpeedDevil);
		}
	}

	public static void onSwitchCar()
	{
		AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.ForaChange);
	}

	/// <summary>
	/// Reads the spent total from the UseGoldCount statistic, so that total must already include
	/// this spend; count is not read.
	/// </summary>
	public static void onUseGold(int count)
	{
		if (GameData.statistics[(int)STATISTICS_TYPE.UseGoldCount] >= 5000f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.Chipin);
		}
		if (GameData.statistics[(int)STATISTICS_TYPE.UseGoldCount] >= 100000f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.Spender);
		}
	}

	/// <summary>
	/// Only Hide and DriveFog items count toward JazzItUp; the shield and fog lamp totals are checked
	/// for every item type.
	/// </summary>
	public static void onUseItem(GameProp.Type itemType)
	{
		if (itemType == GameProp.Type.Hide || itemType == GameProp.Type.DriveFog)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.JazzItUp);
		}
		// These totals come from GameData statistics, so they must be updated for this use before
		// onUseItem is called.
		if (GameData.statistics[(int)STATISTICS_TYPE.UseHideCount] >= 10f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.SafetyFirst);
		}
		if (GameData.statistics[(int)STATISTICS_TYPE.UseHideCount] >= 50f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.NoRisk);
		}
		if (GameData.statistics[(int)STATISTICS_TYPE.UseDriveFogCount] >= 5f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.SeeIt);
		}
		if (GameData.statistics[(int)STATISTICS_TYPE.UseDriveFogCount] >= 20f)
		{
			AchievementsSystem.obtainAchievement(ACHIVMENT_TYPE.WorldHD);
		}
	}

	/// <summary>
	/// Nothing checks for duplicates or null here. A null entry is stored and then skipped at
	/// dispatch.
	/// </summary>
	public static void registerObtainAchievementMethod(AchievementsSystem.ObtainAchievementMethod newMethod)
	{
		AchievementsSystem.obtainAchievementMethods.Add(newMethod);
	}

	/// <summary>
	/// Removes every listener at once, since no method removes a single one.
	/// </summary>
	public static void unRegisterAllObtainAchievementMethod()
	{
		AchievementsSystem.obtainAchievementMethods.Clear();
	}
}
