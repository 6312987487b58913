// A plain stand-in for the Unity engine, which no registry serves: animator, sound, input, GUI, levels and the log.
// Sounds, sprites and the log are printed lines; input is what the host holds for this frame.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		Dictionary<string, object> values;

		public Dictionary<string, object> parameters { get { return values = values ?? new Dictionary<string, object> (); } }

		public void SetBool (string name, bool value) {
			parameters[name] = value;
		}

		public bool GetBool (string name) {
			return parameters.TryGetValue (name, out object value) && (bool) value;
		}

		public void SetFloat (string name, float value) {
			parameters[name] = value;
		}

		public void SetTrigger (string name) {
			parameters[name] = true;
		}
	}

	public class AudioClip : Object {
		public float length;

		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		float until;

		public bool isPlaying { get { return Time.time < until; } }

		public void Play () {
			Stop ();
			PlayOneShot (clip);
		}

		public void Stop () {
			until = 0;
		}

		public void PlayOneShot (AudioClip clip) {
			System.Console.WriteLine (gameObject.name + " plays " + clip.name);
			until = System.Math.Max (until, Time.time + clip.length);
		}
	}

	public enum KeyCode { None, Tab, Space, Alpha1, Alpha2, Alpha3, L, O, S, W, Keypad0, Keypad5, Keypad8 }

	public static class Input {
		// What the host holds this frame; it is let go at the frame's end.
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static HashSet<KeyCode> before = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key) && !before.Contains (key);
		}

		public static float GetAxis (string axisName) {
			return axes.TryGetValue (axisName, out float value) ? value : 0;
		}
	}

	public static class GUI {
		// Where the host clicked this frame, in screen pixels from the top left.
		public static Vector2? click;

		public static bool Button (Rect position, string text) {
			return click.HasValue && position.Contains (click.Value);
		}
	}

	public static class Application {
		public static string loadedLevelName;
		internal static string next;

		// The level replaces the scene at the end of the frame.
		public static void LoadLevel (string name) {
			System.Console.WriteLine ("LoadLevel " + name);
			next = name;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Sprite overrideSprite;
	}

	public class Text : Component {
		public string text = "";
	}
}
