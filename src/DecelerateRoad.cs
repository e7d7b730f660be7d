/*
 * During play, this road segment slows the car on every frame the car is inside it, scrolls toward
 * the camera at car speed, and hides once passed.
 */
using UnityEngine;

public class DecelerateRoad : AccelerateRoad {
	// Update is called once per frame
	void Update () {
		if(GameState.state == GameState.State.UI) {	
			
		} else {
			if(GameState.state == GameState.State.Play && isCarIn()) {
				carCtrl.currentCar.extremeSlowDown();
				EventManager.onEnterDecelerateRoad();
			}
			
			if(!GameController.isUseFixedUpdate && GameState.state != GameState.State.Pause) {
				transform.position += new Vector3(0, 0, -CarController.carSpeed * MySmoothDeltaTime.deltaTime);
			}
			
			// Hides when z plus half the length falls below -10; with length 20, that happens once
			// z is below -20.
			if(transform.position.z + 0.5f * length < -10) hide();
		}
	}
}
