// Stand-in for UnityEngine.Object: a destroyed object compares equal to null, Instantiate clones a
// whole hierarchy, Destroy takes effect at the end of the frame.
using System;

namespace UnityEngine {
	public class Object {
		private string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		private static bool isNull(Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			if (isNull(a) || isNull(b)) {
				return isNull(a) && isNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other == null ? isNull(this) : other is Object && this == (Object)other;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}

		/// <summary>
		/// Clones the GameObject (or the GameObject of a component, returning the clone's component)
		/// with its children, components and their public fields; references into the original
		/// hierarchy point at the clones.
		/// </summary>
		public static Object Instantiate(Object original) {
			return Host.instantiate(original);
		}

		public static void Destroy(Object obj) {
			Host.destroyLater(obj);
		}

		/// <summary>There is only one scene, so every object already survives.</summary>
		public static void DontDestroyOnLoad(Object target) {
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Host.objects) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (type.IsInstanceOfType(c)) {
							return c;
						}
					}
				}
			}
			return null;
		}
	}
}
