// A plain stand-in for the Unity engine, which no registry serves: what a host calls to load a level through its
// own builder and to step one frame in Unity's order.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Host {
		// The host's builder fills the scene of the level that it is given.
		public static System.Action<string> build;

		// A new game: time, layer matrix and input as at the start, then the level.
		public static void Begin (string level) {
			Time.frame = 0;
			Physics2D.ignored.Clear ();
			Input.keys.Clear ();
			Input.before.Clear ();
			Input.axes.Clear ();
			GUI.click = null;
			Load (level);
		}

		static void Load (string level) {
			foreach (GameObject g in GameObject.scene)
				g.destroyed = true;
			GameObject.scene.Clear ();
			Physics2D.touching.Clear ();
			Application.loadedLevelName = level;
			Application.next = null;
			build (level);
		}

		static IEnumerable<MonoBehaviour> Scripts () {
			foreach (GameObject g in GameObject.scene.ToArray ())
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToArray ())
					yield return m;
		}

		static void Send (string message) {
			foreach (MonoBehaviour m in Scripts ())
				m.Call (message, null);
		}

		public static void Step () {
			foreach (MonoBehaviour m in Scripts ().Where (m => !m.awake)) {
				m.awake = true;
				m.Call ("Awake", null);
			}
			foreach (MonoBehaviour m in Scripts ().Where (m => !m.started)) {
				m.started = true;
				m.Call ("Start", null);
			}
			Send ("FixedUpdate");
			Physics2D.Step ();
			Send ("Update");
			foreach (MonoBehaviour m in Scripts ())
				m.RunRepeats ();
			Send ("OnGUI");
			foreach (GameObject g in GameObject.scene.Where (g => g.dying).ToArray ()) {
				g.destroyed = true;
				GameObject.scene.Remove (g);
			}
			if (Application.next != null)
				Load (Application.next);
			Input.before = new HashSet<KeyCode> (Input.keys);
			Input.keys.Clear ();
			Input.axes.Clear ();
			GUI.click = null;
			Time.frame++;
		}
	}
}
