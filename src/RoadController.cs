/*
 * Each Play frame, adds the car's travel to distance and reports that frame's share to
 * EventManager.
 */
using UnityEngine;

public class RoadController : MonoBehaviour {
	public static float distance;	// this run's distance, reset by UIPlaying.onResetRecord

	void Update () {
		if (GameState.state == GameState.State.Play) {
			float d = CarController.carSpeed * MySmoothDeltaTime.deltaTime;
			distance += d;
			EventManager.onDistanceUpdate(d);
		}
	}
}
