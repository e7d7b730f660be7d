/*
 * Static helpers that add to running totals in GameData.statistics, indexed by STATISTICS_TYPE.
 * Distance and time grow by the deltas passed, item counts by one per use and gold by the amount
 * given.
 */
using UnityEngine;

/// <summary>
/// Statistics slots: 0 distance, 1 play time, 2 Hide items, 3 DriveFog items, 4 gold spent.
/// </summary>
public class StatisticsSystem
{
	
	public static void onDistanceUpdate(float deltaDistance)
	{
		GameData.statistics[(int)STATISTICS_TYPE.TotalDistance] += deltaDistance;
	}

	public static void onPlayTimeUpdate(float deltaTime)
	{
		GameData.statistics[(int)STATISTICS_TYPE.TotalTime] += deltaTime;

	}

	public static void onUseItem(GameProp.Type itemType)
	{
		// Other item types are not counted.
		if(itemType == GameProp.Type.Hide)
		{
			GameData.statistics[(int)STATISTICS_TYPE.UseHideCount]++;

		}else if(itemType == GameProp.Type.DriveFog)
		{
			GameData.statistics[(int)STATISTICS_TYPE.UseDriveFogCount]++;

		}

	}

	public static void onUseGold(int count)
	{
		GameData.statistics[(int)STATISTICS_TYPE.UseGoldCount] += count;

	}

	
}
