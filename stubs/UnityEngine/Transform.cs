// Stand-in for UnityEngine.Transform: a parent, children and a local offset. World position is the
// parent's plus the local one (translation only); rotations are kept as Euler angles.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation {
			set { localEulerAngles = value.eulerAngles; }
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = world;
			}
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public int GetChildCount() {
			return children.Count;
		}

		public void Rotate(Vector3 axis, float angle) {
			localEulerAngles += axis * angle;
		}

		public void RotateAroundLocal(Vector3 axis, float angle) {
			localEulerAngles += axis * (angle * Mathf.Rad2Deg);
		}
	}
}
