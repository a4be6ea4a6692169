// Stand-in for the Unity engine's physics and camera (Collider, BoxCollider, Physics, Ray,
// RaycastHit, Camera): axis-aligned boxes in world space, OnTriggerEnter on each fixed step,
// and an orthographic camera. Not Unity's physics engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		internal int id;

		public virtual Bounds bounds { get { return new Bounds (transform.position, Vector3.zero); } }

		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		/// <summary>
		/// The box is centred on the transform, with no center offset and no rotation as Unity's
		/// BoxCollider has.
		/// </summary>
		public Vector3 size = Vector3.one;

		public override Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				Vector3 ws = Vector3.Scale (size, s);
				ws = new Vector3 (Mathf.Abs (ws.x), Mathf.Abs (ws.y), Mathf.Abs (ws.z));
				return new Bounds (transform.position, ws);
			}
		}
	}

	/// <summary>A ray along +z.</summary>
	public struct Ray
	{
		public Vector3 origin;

		public Ray (Vector3 origin)
		{
			this.origin = origin;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		internal static List<Collider> colliders = new List<Collider> ();
		static int made;

		internal static void Add (Collider c)
		{
			c.id = ++made;
			colliders.Add (c);
		}

		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		internal static void Reset ()
		{
			colliders.Clear ();
			touching.Clear ();
		}

		static bool Overlap (Bounds a, Bounds b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			// Only x and y are compared, so boxes at any depth overlap; Unity tests all three
			// axes.
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y;
		}

		/// <summary>Sends OnTriggerEnter to both objects of each pair of colliders that began to overlap.</summary>
		internal static void Step ()
		{
			Collider[] live = colliders.Where (c => c.Live).ToArray ();
			var bounds = live.ToDictionary (c => c, c => c.bounds);
			var now = new HashSet<(Collider, Collider)> ();
			var entered = new List<(Collider, Collider)> ();
			foreach (Collider a in live) {
				// Any overlap counts once either object has a script with OnTriggerEnter; Unity
				// also needs a trigger collider and a Rigidbody.
				if (!a.gameObject.GetComponents<MonoBehaviour> ().Any (HasTrigger)) continue;
				foreach (Collider b in live) {
					if (a == b || a.gameObject == b.gameObject || !Overlap (bounds[a], bounds[b])) continue;
					var pair = a.id < b.id ? (a, b) : (b, a);
					if (now.Add (pair) && !touching.Contains (pair)) entered.Add (pair);
				}
			}
			touching = now;
			foreach (var (a, b) in entered) {
				if (a.Live && b.Live) a.gameObject.SendMessage ("OnTriggerEnter", b);
				if (a.Live && b.Live) b.gameObject.SendMessage ("OnTriggerEnter", a);
			}
		}

		static Dictionary<System.Type, bool> hasTrigger = new Dictionary<System.Type, bool> ();

		static bool HasTrigger (MonoBehaviour b)
		{
			System.Type t = b.GetType ();
			if (!hasTrigger.TryGetValue (t, out bool has))
				hasTrigger[t] = has = t.GetMethod ("OnTriggerEnter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) != null;
			return has;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return colliders.Where (c => c.Live && SphereTouches (c.bounds, position, radius)).ToArray ();
		}

		static bool SphereTouches (Bounds b, Vector3 p, float radius)
		{
			Vector3 min = b.min, max = b.max;
			float dx = System.Math.Max (min.x - p.x, System.Math.Max (0, p.x - max.x));
			float dy = System.Math.Max (min.y - p.y, System.Math.Max (0, p.y - max.y));
			return dx * dx + dy * dy <= radius * radius;
		}

		/// <summary>The nearest box the ray passes through; on a tie (flat UI), the first made.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit ();
			bool found = false;
			foreach (Collider c in colliders.Where (c => c.Live)) {
				Bounds b = c.bounds;
				if (ray.origin.x < b.min.x || ray.origin.x > b.max.x || ray.origin.y < b.min.y || ray.origin.y > b.max.y) continue;
				float d = b.min.z - ray.origin.z;
				if (d < 0 || d > maxDistance || (found && d >= hit.distance)) continue;
				hit = new RaycastHit { collider = c, distance = d };
				found = true;
			}
			return found;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1;

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			// p.z is ignored and the camera's z returned, whereas Unity reads p.z as distance from
			// the camera.
			return new Vector3 (c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, 0);
		}

		/// <summary>A ray along +z from in front of everything, through the screen point.</summary>
		public Ray ScreenPointToRay (Vector3 p)
		{
			Vector3 w = ScreenToWorldPoint (p);
			return new Ray (new Vector3 (w.x, w.y, w.z - 10));
		}
	}
}
