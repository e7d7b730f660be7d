// Stand-in for UnityEngine.GUIUtility: the rotation of the GUI matrix, reset for each OnGUI call.
namespace UnityEngine {
	public static class GUIUtility {
		internal static float angle;

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {
			GUIUtility.angle += angle;
		}
	}
}
