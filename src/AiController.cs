using UnityEngine;

/// <summary>
/// Told by RoadBlock when it closes and reopens a lane; AiMap already holds the lane, so this
/// only logs it.
/// </summary>
public class AiController : MonoBehaviour {
	public void onRoadBlockEnter () {
		Debug.Log("road block: lane " + AiMap.limitLane + " closed");
	}

	public void onRoadBlockExit () {
		Debug.Log("road block passed");
	}
}
