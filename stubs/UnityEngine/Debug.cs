// Stand-in for UnityEngine.Debug: messages go to Host.logs (and the console while Host.echo is set).
namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) {
			Host.log("" + message);
		}

		public static void LogWarning(object message) {
			Host.log("" + message);
		}
	}
}
