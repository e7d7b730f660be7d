// Stand-in for UnityEngine.GameObject: components, activation (with Awake on first activation) and
// SendMessage to its behaviours.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool isActive = true;
		public int layer;

		public GameObject(string name) {
			this.name = name;
			Host.objects.Add(this);
			attach(new Transform());
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public bool activeSelf {
			get { return isActive; }
		}

		public bool activeInHierarchy {
			get { return isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active {
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			isActive = value;
			if (!was && activeInHierarchy) {
				Host.awakeAll(this);
			}
		}

		internal void attach(Component c) {
			c.owner = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			attach(c);
			if (activeInHierarchy) {
				Host.awake(c);
			}
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T>() {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		/// <summary>Depth first from this object, skipping inactive objects as Unity does by default.</summary>
		public T[] GetComponentsInChildren<T>() {
			List<T> found = new List<T>();
			collect(found);
			return found.ToArray();
		}

		private void collect<T>(List<T> found) {
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component c in components) {
				if (c is T) {
					found.Add((T)(object)c);
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.collect(found);
			}
		}

		/// <summary>Calls the named method on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null) {
			if (!Host.message(this, methodName, value)) {
				Debug.LogWarning("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
