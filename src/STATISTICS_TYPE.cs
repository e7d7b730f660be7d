/*
 * Names the statistics the game tracks, numbered from zero upward.
 */
using UnityEngine;

public enum STATISTICS_TYPE {
	/// <summary>
	/// Later members count up from here, so UseGoldCount is 4.
	/// </summary>
	TotalDistance=0,
	TotalTime,
	UseHideCount,
	UseDriveFogCount,
	UseGoldCount
}
