// Stand-in for UnityEngine.AudioClip: a named sound with no samples.
namespace UnityEngine {
	public class AudioClip : Object {
	}
}
