using UnityEngine;

public class CarStoreRotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second around its own up axis, so the spin speed does not depend on frame
		// rate.
		transform.Rotate(Vector3.up, 50 * Time.deltaTime);
	}
}
