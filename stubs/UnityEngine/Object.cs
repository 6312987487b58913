// A plain stand-in for the Unity engine, which no registry serves: objects, components and scripts.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		protected virtual bool alive { get { return !destroyed; } }

		public static implicit operator bool (Object o) {
			return o is not null && o.alive;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy (Object obj) {
			((GameObject) obj).dying = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here, and its children are not copied. Unity also
		/// accepts a component and copies the whole hierarchy.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject) original;
			GameObject copy = new GameObject (prefab.name + "(Clone)") { tag = prefab.tag, layer = prefab.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = prefab.transform.localScale;
			foreach (Component c in prefab.components.Where (c => !(c is Transform))) {
				Component clone = (Component) c.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			return copy;
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.scene.SelectMany (g => g.components).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject> ();
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool dying;

		// A prefab is kept out of the scene: not found, not stepped, only copied by Instantiate.
		public GameObject (string name, bool prefab = false) {
			this.name = name;
			transform = AddComponent<Transform> ();
			if (!prefab)
				scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T> ();
			foreach (GameObject child in scene.Where (g => g.transform.parent == transform))
				found = found ?? child.GetComponentInChildren<T> ();
			return found;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		// Calls the method, private ones too, on each script of this object that has it.
		public void SendMessage (string methodName, object value = null) {
			// A method name that no script has is skipped silently here. Unity's default logs an
			// error when no receiver is found.
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour> ().ToArray ())
				m.Call (methodName, value);
		}

		public static GameObject Find (string name) {
			return scene.FirstOrDefault (g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.Where (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		protected override bool alive { get { return gameObject; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public override string ToString () {
			return gameObject.name + " (" + GetType ().FullName + ")";
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;
		List<Repeat> repeats;

		class Repeat {
			public string method;
			public float next, rate;
		}

		static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo> ();

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			repeats = repeats ?? new List<Repeat> ();
			repeats.Add (new Repeat { method = methodName, next = Time.time + time, rate = repeatRate });
		}

		internal void RunRepeats () {
			if (repeats == null)
				return;
			foreach (Repeat r in repeats)
				if (Time.time >= r.next - 0.001f) {
					r.next += r.rate;
					Call (r.method, null);
				}
		}

		/// <summary>
		/// Nothing here checks enabled, so a disabled script still gets Update, FixedUpdate and
		/// OnGUI. Unity skips those calls for a disabled script.
		/// </summary>
		internal void Call (string method, object value) {
			(System.Type, string) key = (GetType (), method);
			if (!methods.TryGetValue (key, out MethodInfo m))
				methods[key] = m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class Transform : Component {
		Vector3 at;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
		public Transform parent;

		// Children keep their place beside their parent.
		public Vector3 position {
			get { return at; }
			// Only a shift is passed on to children. A parent's rotation and scale have no effect
			// on them here, unlike Unity.
			set {
				foreach (GameObject child in GameObject.scene.Where (g => g.transform.parent == this))
					child.transform.position = child.transform.position + (value - at);
				at = value;
			}
		}

		public void Translate (Vector3 translation) {
			position = position + translation;
		}
	}
}
