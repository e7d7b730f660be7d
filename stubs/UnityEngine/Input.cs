// Stand-in for UnityEngine.Input: what the host set for this frame.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		internal static List<KeyCode> keysDown = new List<KeyCode>();
		internal static bool mouseDown;
		internal static bool mouseHeld;
		internal static bool mouseUp;
		internal static List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }

		public static int touchCount {
			get { return touches.Count; }
		}

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && (mouseDown || mouseHeld);
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && mouseUp;
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}
}
