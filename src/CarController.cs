using UnityEngine;

/// <summary>
/// Holds the car's speed (units per second; everything scrolls by it). While playing or recovering
/// the car regains its top speed, and time at top speed is reported; a recovered car at top speed
/// returns the run to Play. Paused it keeps its speed; in every other state it stands still, which
/// restarts the time at top speed.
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
		if (GameState.state == GameState.State.Play || GameState.state == GameState.State.Recover) {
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
				if (GameState.state == GameState.State.Recover) {
					gameCtrl.changeState(GameState.State.Play);
				}
			}
		} else if (GameState.state != GameState.State.Pause) {
			carSpeed = 0;
			EventManager.onSlowDownUpdate();
		}
	}
}
