// The host's part, which Unity does for the game: it loads a level (Levels), reads typed frames from standard input
// and prints what the screen and the speakers would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main (string[] args) {
		Levels.Begin (args.Length > 0 ? args[0] : "TitleScreen");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Typed.Line (line);
			} catch (Exception e) {
				// As Unity's console shows an exception of a script.
				Console.WriteLine (e);
			}
			Console.WriteLine (Typed.Screen ());
		}
	}
}

public static class Typed {
	// One typed line: a number N steps N empty frames; else its tokens make one frame. In a name, _ stands for a space.
	public static void Line (string line) {
		if (int.TryParse (line, out int frames)) {
			for (int i = 0; i < frames; i++)
				Host.Step ();
			return;
		}
		string[] tokens = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		foreach (string[] token in tokens.Select (t => t.Replace ('_', ' ').Split (':', '='))) {
			float[] xy = token.Last ().Split (',').Select (n => float.TryParse (n, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray ();
			if (token[0] == "click")
				GUI.click = new Vector2 (xy[0], xy[1]);
			else if (token[0] == "move") {
				// The host moves the bodies: the object is put there at rest.
				GameObject g = GameObject.Find (token[1]);
				g.transform.position = new Vector3 (xy[0], xy[1], g.transform.position.z);
				if (g.GetComponent<Rigidbody2D> ())
					g.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			} else if (token[0] == "send")
				GameObject.Find (token[1]).SendMessage (token[2]);
			else if (token.Length == 2 && token[0] != "show")
				Input.axes[token[0]] = xy[0];
			else if (Enum.TryParse (token[0], out KeyCode key))
				Input.keys.Add (key);
		}
		Host.Step ();
		foreach (string[] token in tokens.Select (t => t.Replace ('_', ' ').Split (':')).Where (t => t[0] == "show"))
			foreach (GameObject g in GameObject.scene.Where (g => g.name == token[1]))
				Show (g);
	}

	static void Show (GameObject g) {
		Rigidbody2D body = g.GetComponent<Rigidbody2D> ();
		Animator anim = g.GetComponent<Animator> ();
		Console.WriteLine (g.name + " at " + g.transform.position + " scale " + g.transform.localScale
			+ (body ? " velocity " + body.velocity : "")
			+ " colliders " + string.Join (",", UnityEngine.Object.FindObjectsOfType<Collider2D> ().Where (c => c.gameObject == g).Select (c => c.enabled ? "on" : "off"))
			+ (anim ? " " + string.Join (" ", anim.parameters.Select (p => p.Key + "=" + p.Value)) : ""));
	}

	// The level, then each label and image of the scene.
	public static string Screen () {
		return "[" + Application.loadedLevelName + "] " + string.Join (" | ",
			UnityEngine.Object.FindObjectsOfType<Text> ().Select (t => t.gameObject.name + ": " + t.text).Concat (
			UnityEngine.Object.FindObjectsOfType<Image> ().Select (i => i.gameObject.name + ": " + (i.overrideSprite ? i.overrideSprite.name : "-"))));
	}
}
