// Stand-in for UnityEngine.MonoBehaviour: the host calls Awake, Start, Update, OnGUI and the other
// messages by name; coroutines advance one step a frame.
namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public static void print(object message) {
			Debug.Log(message);
		}

		public void StartCoroutine(string methodName, object value) {
			Host.startCoroutine(this, methodName, value);
		}

		public void StopCoroutine(string methodName) {
			Host.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
		}
	}
}
