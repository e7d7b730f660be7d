// Stand-in for UnityEngine.Camera: it draws the whole screen.
namespace UnityEngine {
	public class Camera : Behaviour {
		public int pixelHeight {
			get { return Screen.height; }
		}
	}
}
