/*
 * Stateless static relay that passes each gameplay event synchronously to AchievementsSystem; the
 * distance, play-time, gold-use and item-use events go to StatisticsSystem first. Callers such as
 * DecelerateRoad invoke these methods directly each time the event occurs.
 */
using UnityEngine;

public class EventManager {
	
	public static void onBuyCar(int carType){
		AchievementsSystem.onBuyCar(carType);
	}
	
	public static void onCollideRoadBlock(){
		AchievementsSystem.onCollideRoadBlock();
	}
	
	public static void onCollideSide(){
		AchievementsSystem.onCollideSide();
	}
	
	public static void onDistanceUpdate(float deltaDistance){
		// Statistics is called before achievements here, the same order every two-target handler
		// uses; keep it when adding targets.
		StatisticsSystem.onDistanceUpdate(deltaDistance);
		AchievementsSystem.onDistanceUpdate(deltaDistance);
	}
	
	public static void onEnterAccelerateRoad(){
		AchievementsSystem.onEnterAccelerateRoad();
	}
	
	public static void onEnterDecelerateRoad(){
		AchievementsSystem.onEnterDecelerateRoad();
	}
	
	public static void onExitTunnel(){
		AchievementsSystem.onExitTunnel();
	}
	
	public static void onGameOver(){
		AchievementsSystem.onGameOver();
	}
	
	public static void onGameStart(){
		AchievementsSystem.onGameStart();
	}
	
	public static void onGetGoldUpdate(){
		AchievementsSystem.onGetGoldUpdate();
	}
	
	public static void onGoldMagnet(){
		AchievementsSystem.onGoldMagnet();
	}
	
	public static void onHideEnter(){
		AchievementsSystem.onHideEnter();
	}
	
	public static void onHideExit(){
		AchievementsSystem.onHideExit();
	}
	
	public static void onPassCar(){
		AchievementsSystem.onPassCar();
	}
	
	/// <summary>
	/// Statistics adds the delta to the play-time total first; achievements then check that total.
	/// </summary>
	public static void onPlayTimeUpdate(float deltaTime){
		StatisticsSystem.onPlayTimeUpdate(deltaTime);
		AchievementsSystem.onPlayTimeUpdate(deltaTime);
	}
	
	public static void onRecoverEnter(){
		AchievementsSystem.onRecoverEnter();
	}
	
	public static void onRecoverLife(){
		AchievementsSystem.onRecoverLife();
	}
	
	public static void onSaveGoldUpdate(){
		AchievementsSystem.onSaveGoldUpdate();
	}
	
	/// <summary>
	/// Receives the running score rather than a delta, unlike the distance and play-time handlers.
	/// </summary>
	public static void onScoreUpdate(float currentScore){
		AchievementsSystem.onScoreUpdate(currentScore);
	}
	
	public static void onSlowDownUpdate(){
		AchievementsSystem.onSlowDownUpdate();
	}
	
	/// <summary>
	/// Forwards elapsed time, whereas onSlowDownUpdate forwards no value.
	/// </summary>
	public static void onSpeedUpUpdate(float deltaTime){
		AchievementsSystem.onSpeedUpUpdate(deltaTime);
	}
	
	public static void onSwitchCar(){
		AchievementsSystem.onSwitchCar();
	}
	
	public static void onUseGold(int count){
		// The count goes unchanged to both systems, statistics first.
		StatisticsSystem.onUseGold(count);
		AchievementsSystem.onUseGold(count);
	}
	
	public static void onUseItem(GameProp.Type itemType){
		StatisticsSystem.onUseItem(itemType);
		AchievementsSystem.onUseItem(itemType);
	}
}
