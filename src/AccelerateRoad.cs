using UnityEngine;

/// <summary>
/// The acceleration zone: while playing and the car is in it, the car is sped up beyond its top
/// speed (CarController brings it back afterwards).
/// </summary>
public class AccelerateRoad : RoadEx {
	private const float speedUp = 20;		// units per second, per second
	private const float maxSpeedUp = 45;	// the zone speeds the car up to this at most

	/// <summary>
	/// Places the zone from startPos as RoadBlock places the block: it starts at startPos.
	/// </summary>
	public override bool show(Vector3 startPos) {
		if(!base.show(startPos))
			return false;

		transform.position = new Vector3(0, 0, startPos.z + 0.5f * length);
		return true;
	}

	// Update is called once per frame
	void Update () {
		if(GameState.state == GameState.State.UI) {
			
		} else {
			if(GameState.state == GameState.State.Play && isCarIn()) {
				if(CarController.carSpeed < maxSpeedUp) {
					CarController.carSpeed += speedUp * MySmoothDeltaTime.deltaTime;
					if(CarController.carSpeed > maxSpeedUp) CarController.carSpeed = maxSpeedUp;
				}
				EventManager.onEnterAccelerateRoad();
			}
			
			if(!GameController.isUseFixedUpdate && GameState.state != GameState.State.Pause) {
				transform.position += new Vector3(0, 0, -CarController.carSpeed * MySmoothDeltaTime.deltaTime);
			}
			
			// Hides once the piece's far end is more than ten units behind the origin.
			if(transform.position.z + 0.5f * length < -10) hide();
		}
	}
}
