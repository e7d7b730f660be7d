// Stand-in for UnityEngine.Texture: an image of a size.
namespace UnityEngine {
	public class Texture : Object {
		public int width;
		public int height;
	}
}
