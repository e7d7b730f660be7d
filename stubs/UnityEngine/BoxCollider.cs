// Stand-in for UnityEngine.BoxCollider: a box around the object's position, sized by its scale.
namespace UnityEngine {
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool overlaps(BoxCollider other) {
			return overlap(other, 0) && overlap(other, 1) && overlap(other, 2);
		}

		private bool overlap(BoxCollider other, int axis) {
			float a = axisOf(transform.position + center, axis), b = axisOf(other.transform.position + other.center, axis);
			float ha = axisOf(size, axis) * axisOf(transform.localScale, axis) / 2;
			float hb = axisOf(other.size, axis) * axisOf(other.transform.localScale, axis) / 2;
			return System.Math.Abs(a - b) <= ha + hb;
		}

		private static float axisOf(Vector3 v, int axis) {
			return axis == 0 ? v.x : (axis == 1 ? v.y : v.z);
		}
	}
}
