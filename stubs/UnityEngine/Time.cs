// Stand-in for UnityEngine.Time: the host's step is the frame time.
namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}
}
