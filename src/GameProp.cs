/*
 * Keeps the player's stock of four props and the seconds left on each active one, in propsInPack
 * and propsInUsing. Both arrays are indexed by the Type value cast to int. init fills the stock,
 * and useProp spends one, starts its timer and raises events. Update counts the timers down each
 * frame except in Pause. Other scripts reach it through the static instance set in Awake.
 */
using UnityEngine;

public class GameProp : MonoBehaviour {
	public enum Type {
		DriveFog, 
		Hide, 
		Life, 
		Magnet
	};
	/// <summary>
	/// Both arrays are sized by this, so it must equal the number of Type members.
	/// </summary>
	public const int propAmounts = 4;
	public static GameProp instance;

	private float durationHide = 10;
	private float durationMagnet = 15;
	private int[] propsInPack = new int[propAmounts];
	private float[] propsInUsing = new float[propAmounts];

	void Awake(){
		instance = this;
	}

	public void buyProp(Type type, int count){
		propsInPack[(int)type] += count;
	}

	public float getDurationTime(Type type){
		switch (type) {
		case Type.Hide: return durationHide;
		case Type.Magnet: return durationMagnet;
		}
		return 0;
	}

	public int getPropAmounts(Type type){
		return propsInPack[(int)type];
	}

	/// <summary>
	/// Returns the live array, so a caller's writes change the stock.
	/// </summary>
	public int[] getPropsInPack(){
		return propsInPack;
	}

	public bool hasProp(Type type){
		return propsInPack[(int)type] != 0;
	}

	public void init(){
		if (!GameData.achivements [(int)ACHIVMENT_TYPE.JazzItUp]) {
			for(int i=0;i<propsInPack.Length;i++){
				// A player without JazzItUp starts with two of every prop except Magnet.
				if(i != (int)Type.Magnet){
					propsInPack[i] = 2;
				}
			}
		} else {
			for(int i=0;i<propsInPack.Length;i++){
				propsInPack[i] = GameData.ownedItems[i];
			}
		}
	}

	public bool isPropUsing(GameProp.Type type){
		return propsInUsing[(int)type] > 0.001f;
	}

	public float remainTime(Type type){
		return propsInUsing[(int)type];
	}

	public void reset(){
		for(int i=0;i<propsInUsing.Length;i++){
			propsInUsing[i] = 0;
		}
	}

	public void resetType(Type type){
		propsInUsing [(int)type] = 0;
	}

	void Update(){
		// Items in use keep their time while the game is paused.
		if(GameState.state == GameState.State.Pause){
			return;
		}
		for(int i=0;i<propsInUsing.Length;i++){
			// Anything at or below 0.001 is snapped to exactly 0, the same cutoff isPropUsing
			// uses, so a remainder like 0.0005 ends the effect.
			if(propsInUsing[i] > 0.001f){
				propsInUsing[i] -= Time.deltaTime;
			} else {
				propsInUsing[i] = 0;
			}
		}
	}

	public bool useProp(Type type){
		if (propsInPack [(int)type] < 1) {
			return false;
		}
		propsInPack [(int)type]--;

		switch (type) {
		case Type.Hide:
			// Using Hide or Magnet again while it is active restarts the full duration rather than
			// adding to it.
			propsInUsing [(int)type] = durationHide;
			break;
		case Type.Magnet:
			propsInUsing [(int)type] = durationMagnet;
			break;
		}

		// Magnet raises no event here; Gold notices it through isPropUsing.
		if(type == Type.DriveFog || type == Type.Hide){
			EventManager.onUseItem(type);
		}
		if (type == Type.Life) {
			EventManager.onRecoverLife();
		}

		if (type == Type.DriveFog) {
			AudioController.playSound(AudioName.UseDriveFog);
		} else if (type == Type.Hide) {
			AudioController.playSound(AudioName.UseHide);
		}
		return true;
	}
}
