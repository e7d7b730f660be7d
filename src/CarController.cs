using UnityEngine;

/// <summary>
/// Holds the car's speed (units per second; everything scrolls by it). While playing the car
/// regains its top speed, and time at top speed is reported.
/// </summary>
public class CarController : MonoBehaviour {
	public static float carSpeed;
	public static CarController instance;

	public Car currentCar;
	public GameController gameCtrl;
	public float maxSpeed = 30;			// top speed, units per second
	public float acceleration = 10;		// units per second, per second

	void Awake () {
		instance = this;
	}

	void Update () {
		if (GameState.state == GameState.State.Play) {
			// Below top speed the car speeds up, above it (after an acceleration zone) it slows
			// back down, by the same rate either way.
			if (carSpeed < maxSpeed) {
				carSpeed += acceleration * MySmoothDeltaTime.deltaTime;
				if (carSpeed > maxSpeed) carSpeed = maxSpeed;
			} else if (carSpeed > maxSpeed) {
				carSpeed -= acceleration * MySmoothDeltaTime.deltaTime;
				if (carSpeed < maxSpeed) carSpeed = maxSpeed;
			}

			if (carSpeed == maxSpeed) {
				EventManager.onSpeedUpUpdate(MySmoothDeltaTime.deltaTime);
			}
		}
	}
}
