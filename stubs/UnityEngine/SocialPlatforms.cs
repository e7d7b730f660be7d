// Stand-in for the UnityEngine.SocialPlatforms namespace, which UIController imports.
namespace UnityEngine.SocialPlatforms {
	public enum TimeScope {
	}
}
