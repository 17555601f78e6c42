// Stand-in for the Unity engine's object model: game objects, their components and behaviours.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		static bool Alive (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return Alive (o); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject (source.name + "(Clone)");
			clone.tag = source.tag;
			clone.SetActive (source.activeSelf);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			// Children are not copied, and each component is a shallow copy, so its fields that
			// refer to the source's objects still do. Unity copies the whole hierarchy and remaps
			// such references.
			foreach (Component c in source.components.Where (c => !(c is Transform))) {
				Component copy = (Component)c.MemberwiseClone ();
				copy.gameObject = clone;
				clone.components.Add (copy);
			}
			return clone;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object o) {
			Engine.destroyed.Add (o);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public IEnumerable<GameObject> children {
			get { return Engine.objects.Where (o => ReferenceEquals (o.transform.parent, transform)); }
		}

		public T GetComponentInChildren<T> () where T : Component {
			T c = GetComponent<T> ();
			foreach (GameObject child in children.Where (o => o.activeSelf)) {
				c = c ?? child.GetComponentInChildren<T> ();
			}
			return c;
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToList ()) {
				MethodInfo method = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A missing method is silently skipped here; Unity's default RequireReceiver logs
				// an error when no component has it.
				if (method != null) {
					method.Invoke (c, method.GetParameters ().Length == 0 ? null : new[] { value });
				}
			}
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			// An undefined tag gives null in this stub, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent;

		public Vector3 up {
			get { float a = rotation.angle * Mathf.Deg2Rad; return new Vector3 (-Mathf.Sin (a), Mathf.Cos (a), 0); }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) {
			InvokeRepeating (methodName, time, 0f);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, time = Time.time + time, rate = repeatRate });
		}

		public void StartCoroutine (string methodName) {
			IEnumerator routine = (IEnumerator)Engine.Method (this, methodName).Invoke (this, null);
			if (routine.MoveNext ()) {
				Engine.coroutines.Add (new KeyValuePair<MonoBehaviour, IEnumerator> (this, routine));
			}
		}
	}
}
