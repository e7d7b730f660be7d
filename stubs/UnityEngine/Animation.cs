// Stand-in for UnityEngine.Animation: nothing is animated; a clip counts as playing for one second
// after Play.
namespace UnityEngine {
	public class Animation : Behaviour {
		private string clip;
		private float startTime;

		public bool Play(string animation) {
			clip = animation;
			startTime = Time.time;
			return true;
		}

		public bool IsPlaying(string name) {
			return clip == name && Time.time - startTime < 1;
		}
	}
}
