// Stand-in for UnityEngine.GUIText: a text with its font and material.
namespace UnityEngine {
	public class GUIText : Behaviour {
		public string text;
		public Font font;
		public Vector2 pixelOffset;
		private Material textMaterial;

		public Material material {
			get {
				if (textMaterial == null) {
					textMaterial = font != null ? font.material : new Material();
				}
				return textMaterial;
			}
			set { textMaterial = value; }
		}
	}
}
