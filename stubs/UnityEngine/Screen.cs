// Stand-in for UnityEngine.Screen: the size the host sets.
namespace UnityEngine {
	public static class Screen {
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}
}
