// Stand-in for UnityEngine.Behaviour: a component that can be switched off.
namespace UnityEngine {
	public class Behaviour : Component {
		private bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; }
		}
	}
}
