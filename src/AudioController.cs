using UnityEngine;

/// <summary>
/// Plays the game's sounds on its AudioSource; clips holds one clip per AudioName, in enum order.
/// </summary>
public class AudioController : MonoBehaviour {
	public static AudioController instance;

	public AudioClip[] clips;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Does nothing when no AudioController is in the scene.
	/// </summary>
	public static void playSound (AudioName name) {
		if (instance == null) return;
		instance.GetComponent<AudioSource>().PlayOneShot(instance.clips[(int)name]);
	}
}
