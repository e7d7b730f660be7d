using UnityEngine;

public class Ai : MonoBehaviour {
	public enum SteeringType {
		Left, Right
	}

	public int aiStyle;		// 0..5, the AiStorage list it belongs to
}
