// Stand-in for UnityEngine.Quaternion: a rotation kept as its Euler angles.
namespace UnityEngine {
	public struct Quaternion {
		public Vector3 eulerAngles;

		public Quaternion(Vector3 eulerAngles) {
			this.eulerAngles = eulerAngles;
		}

		public static Quaternion identity {
			get { return new Quaternion(Vector3.zero); }
		}
	}
}
