using UnityEngine;

/// <summary>
/// The player's save data, kept in PlayerPrefs under one key per value (arrays as key + index).
/// loadData gives a new player the defaults: nothing owned, both first-time flags set.
/// </summary>
public class GameData {
	public static float[] statistics = new float[5];		// STATISTICS_TYPE order
	public static bool[] achivements = new bool[40];		// one per ACHIVMENT_TYPE
	public static int goldAmounts;
	public static int[] ownedItems = new int[GameProp.propAmounts];
	public static int[] scores = new int[10];				// best first, 0 = empty slot
	public static int[] carsScore = new int[10];			// carType of the car that made scores[i]
	public static bool isFirstShowFog = true;
	public static bool isFirstStartGame = true;

	public static void obtainAchievement(int index){
		achivements[index] = true;
		PlayerPrefs.SetInt("achivements" + index, 1);
		PlayerPrefs.Save();
	}

	public static void setFirsShowFogToFalse(){
		isFirstShowFog = false;
		PlayerPrefs.SetInt("isFirstShowFog", 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Puts the score before the first lower one; the rest shift down and the 11th drops off.
	/// A score equal to a saved one goes after it, and 0 never enters.
	/// </summary>
	public static void insertScore(int score){
		for(int i=0;i<scores.Length;i++){
			if(score > scores[i]){
				for(int j=scores.Length-1;j>i;j--){
					scores[j] = scores[j-1];
					carsScore[j] = carsScore[j-1];
				}
				scores[i] = score;
				carsScore[i] = CarController.instance.currentCar.carType;
				break;
			}
		}
		saveScores();
	}

	/// <summary>
	/// After a revive only the larger of the two runs stays: a higher score takes the place of
	/// preScore's entry (the last one of that value, as equal scores are inserted after).
	/// </summary>
	public static void replaceScore(int score, int preScore){
		if(score <= preScore) return;
		for(int i=scores.Length-1;i>=0;i--){
			if(scores[i] == preScore){
				for(int j=i;j<scores.Length-1;j++){
					scores[j] = scores[j+1];
					carsScore[j] = carsScore[j+1];
				}
				scores[scores.Length-1] = 0;
				carsScore[scores.Length-1] = 0;
				break;
			}
		}
		insertScore(score);
	}

	public static void saveGoldAmounts(int amounts){
		goldAmounts = amounts;
		PlayerPrefs.SetInt("goldAmounts", goldAmounts);
		PlayerPrefs.Save();
		EventManager.onSaveGoldUpdate();
	}

	public static void saveOwnedItems(int[] items){
		for(int i=0;i<ownedItems.Length;i++){
			ownedItems[i] = items[i];
			PlayerPrefs.SetInt("ownedItems" + i, ownedItems[i]);
		}
		PlayerPrefs.Save();
	}

	public static void saveStatistics(){
		for(int i=0;i<statistics.Length;i++){
			PlayerPrefs.SetFloat("statistics" + i, statistics[i]);
		}
		PlayerPrefs.Save();
	}

	static void saveScores(){
		for(int i=0;i<scores.Length;i++){
			PlayerPrefs.SetInt("scores" + i, scores[i]);
			PlayerPrefs.SetInt("carsScore" + i, carsScore[i]);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Writes every value, the flags included.
	/// </summary>
	public static void saveData(){
		for(int i=0;i<achivements.Length;i++){
			PlayerPrefs.SetInt("achivements" + i, achivements[i] ? 1 : 0);
		}
		for(int i=0;i<ownedItems.Length;i++){
			PlayerPrefs.SetInt("ownedItems" + i, ownedItems[i]);
		}
		PlayerPrefs.SetInt("goldAmounts", goldAmounts);
		PlayerPrefs.SetInt("isFirstShowFog", isFirstShowFog ? 1 : 0);
		PlayerPrefs.SetInt("isFirstStartGame", isFirstStartGame ? 1 : 0);
		saveStatistics();
		saveScores();
	}

	/// <summary>
	/// Reads every value back; a key never saved gives the new player's default.
	/// </summary>
	public static void loadData(){
		for(int i=0;i<statistics.Length;i++){
			statistics[i] = PlayerPrefs.GetFloat("statistics" + i, 0);
		}
		for(int i=0;i<achivements.Length;i++){
			achivements[i] = PlayerPrefs.GetInt("achivements" + i, 0) == 1;
		}
		for(int i=0;i<ownedItems.Length;i++){
			ownedItems[i] = PlayerPrefs.GetInt("ownedItems" + i, 0);
		}
		for(int i=0;i<scores.Length;i++){
			scores[i] = PlayerPrefs.GetInt("scores" + i, 0);
			carsScore[i] = PlayerPrefs.GetInt("carsScore" + i, 0);
		}
		goldAmounts = PlayerPrefs.GetInt("goldAmounts", 0);
		isFirstShowFog = PlayerPrefs.GetInt("isFirstShowFog", 1) == 1;
		isFirstStartGame = PlayerPrefs.GetInt("isFirstStartGame", 1) == 1;
	}
}
