// Stand-in for UnityEngine.Input: what the host set for this frame. As in the engine, a frame
// without mouse input reads the first touch as the mouse.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		internal static List<KeyCode> keysDown = new List<KeyCode>();
		internal static bool mouseDown;
		internal static bool mouseHeld;
		internal static bool mouseUp;
		internal static List<Touch> touches = new List<Touch>();

		private static Vector3 mouse;

		public static Vector3 mousePosition {
			get { return touchAsMouse ? (Vector3)touches[0].position : mouse; }
			internal set { mouse = value; }
		}

		private static bool touchAsMouse {
			get { return !(mouseDown || mouseHeld || mouseUp) && touches.Count > 0; }
		}

		public static int touchCount {
			get { return touches.Count; }
		}

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}

		/// <summary>
		/// In this stub any button other than 0 never reports a press, unlike Unity, where 1 and 2
		/// are the right and middle mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && (mouseDown || touchAsMouse && touches[0].phase == TouchPhase.Began);
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && (mouseDown || mouseHeld || touchAsMouse && touches[0].phase < TouchPhase.Ended);
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && (mouseUp || touchAsMouse && touches[0].phase >= TouchPhase.Ended);
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}
}
