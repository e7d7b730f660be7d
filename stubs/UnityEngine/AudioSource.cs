// Stand-in for UnityEngine.AudioSource: nothing sounds; each clip asked for is recorded in Host.sounds.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			Host.sounds.Add(clip.name);
		}
	}
}
