// Stand-in for UnityEngine.GUI: draws are recorded in Host.draws; a button is pressed when the
// host's click of this frame lies in its rect (the first such button takes it).
namespace UnityEngine {
	public static class GUI {
		public static bool Button(Rect position, string text) {
			if (Host.click.HasValue && position.Contains(Host.click.Value)) {
				Host.click = null;	// the first button takes the click
				return true;
			}
			return false;
		}

		public static void DrawTexture(Rect position, Texture image) {
			DrawTextureWithTexCoords(position, image, new Rect(0, 0, 1, 1));
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) {
			Host.draws.Add(new Host.Draw(image, position, texCoords, GUIUtility.angle));
		}
	}
}
