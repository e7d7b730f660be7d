// Stand-in for UnityEngine.Application: platform and folders set by the host; Quit calls
// OnApplicationQuit on every behaviour.
namespace UnityEngine {
	public static class Application {
		public static RuntimePlatform platform { get; internal set; }
		public static string dataPath { get; internal set; }
		public static string persistentDataPath { get; internal set; }

		public static void Quit() {
			Host.quit = true;
			Host.broadcast("OnApplicationQuit");
		}
	}
}
