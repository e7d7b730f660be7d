// Stand-in for UnityEngine.GUITexture: a flat image placed by its transform (viewport units) and
// its pixel inset.
namespace UnityEngine {
	public class GUITexture : Behaviour {
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;

		/// <summary>True when the screen point lies on the image.</summary>
		public bool HitTest(Vector3 screenPosition) {
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			Rect area = new Rect(p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x,
				p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y,
				s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
			return area.Contains(screenPosition);
		}
	}
}
