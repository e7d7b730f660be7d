// Stand-in for UnityEngine.Renderer: its own material, and bounds of a unit mesh under the
// object's scale.
namespace UnityEngine {
	public class Renderer : Component {
		private Material ownMaterial;

		public Material material {
			get {
				if (ownMaterial == null) {
					ownMaterial = new Material();
				}
				return ownMaterial;
			}
		}

		public Bounds bounds {
			get { return new Bounds(transform.position, transform.localScale); }
		}
	}
}
