// A plain stand-in for the Unity engine, which no registry serves: no physics engine, only kept velocities,
// contacts of overlapping bounds and the layer matrix. The host moves the bodies.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;

		// Mass 1, over one fixed step.
		public void AddForce (Vector2 force) {
			velocity = velocity + force * Time.deltaTime;
		}
	}

	public abstract class Collider2D : Behaviour {
		public bool isTrigger;
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
		/// <summary>
		/// The bounds are built from size alone. Unity's bounds also take in the collider's offset
		/// and the transform's scale.
		/// </summary>
		public override Bounds bounds { get { return new Bounds (transform.position, size); } }
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		public override Bounds bounds { get { return new Bounds (transform.position, new Vector2 (2 * radius, 2 * radius)); } }
	}

	public class Renderer : Component {
		public Vector2 size = new Vector2 (1, 1);
		public Bounds bounds { get { return new Bounds (transform.position, size); } }
	}

	public class Collision2D {
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 extents { get { return size * 0.5f; } }

		// How far the point lies outside, 0 inside.
		internal float Distance (Vector2 point) {
			float dx = System.Math.Max (Mathf.Abs (point.x - center.x) - extents.x, 0);
			float dy = System.Math.Max (Mathf.Abs (point.y - center.y) - extents.y, 0);
			return (float) System.Math.Sqrt (dx * dx + dy * dy);
		}

		internal bool Intersects (Bounds b) {
			return Mathf.Abs (center.x - b.center.x) <= extents.x + b.extents.x && Mathf.Abs (center.y - b.center.y) <= extents.y + b.extents.y;
		}
	}

	public struct LayerMask {
		public int value;

		// The layers of the game's project settings, Unity's built-in ones first.
		static string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Player", "Ground", "minigame" };

		public static int NameToLayer (string layerName) {
			return System.Array.IndexOf (names, layerName);
		}

		public static implicit operator int (LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask (int value) {
			return new LayerMask { value = value };
		}
	}

	public static class Physics2D {
		internal static HashSet<(int, int)> ignored = new HashSet<(int, int)> ();
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		public static void IgnoreLayerCollision (int layer1, int layer2) {
			ignored.Add ((layer1, layer2));
			ignored.Add ((layer2, layer1));
		}

		public static bool GetIgnoreLayerCollision (int layer1, int layer2) {
			return ignored.Contains ((layer1, layer2));
		}

		/// <summary>
		/// Tests the point's distance to the bounding box, so a circle acts as its square. Unity
		/// tests the collider's true shape.
		/// </summary>
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			return Colliders ().FirstOrDefault (c => (layerMask & 1 << c.gameObject.layer) != 0 && c.bounds.Distance (point) <= radius);
		}

		static IEnumerable<Collider2D> Colliders () {
			return GameObject.scene.SelectMany (g => g.components).OfType<Collider2D> ().Where (c => c.enabled);
		}

		// Each frame: the pairs of overlapping colliders, one of them at least on a body, their layers not ignored.
		internal static void Step () {
			Collider2D[] all = Colliders ().ToArray ();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++) {
					Collider2D a = all[i], b = all[j];
					if (a.gameObject != b.gameObject && (a.rigidbody2D || b.rigidbody2D)
						&& !GetIgnoreLayerCollision (a.gameObject.layer, b.gameObject.layer) && a.bounds.Intersects (b.bounds))
						now.Add ((a, b));
				}
			foreach ((Collider2D a, Collider2D b) in touching.Where (p => !now.Contains (p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
				Send (a, b, "OnTriggerExit2D");
			foreach ((Collider2D a, Collider2D b) in now) {
				bool entered = !touching.Contains ((a, b));
				if (a.isTrigger || b.isTrigger)
					Send (a, b, entered ? "OnTriggerEnter2D" : "OnTriggerStay2D");
				else if (entered) {
					// Only entry is sent for a solid pair. Unity also sends OnCollisionStay2D and
					// OnCollisionExit2D.
					a.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { collider = b });
					b.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { collider = a });
				}
			}
			touching = now;
		}

		static void Send (Collider2D a, Collider2D b, string message) {
			if (a)
				a.gameObject.SendMessage (message, b);
			if (b)
				b.gameObject.SendMessage (message, a);
		}
	}
}
