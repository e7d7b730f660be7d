using UnityEngine;

public class Car : MonoBehaviour {
	public int carType;				// 0 = the first car, 1..6 the cars bought (UIScores' car names)
	public float brake = 40;		// units per second, per second
	public float minSpeed = 10;		// the hard brake stops here

	/// <summary>
	/// Hard brake for one frame in the deceleration zone; a car already at the floor is left
	/// there.
	/// </summary>
	public void extremeSlowDown () {
		if (CarController.carSpeed > minSpeed) {
			CarController.carSpeed -= brake * MySmoothDeltaTime.deltaTime;
			if (CarController.carSpeed < minSpeed) CarController.carSpeed = minSpeed;
		}
		EventManager.onSlowDownUpdate();
	}
}
