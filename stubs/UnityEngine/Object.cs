// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): plain, with the behaviour the game's scripts rely on.
// Unity is not on this machine and is not rebuilt; the loop that drives these is Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b)) return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public override string ToString ()
		{
			return name + " (" + GetType ().Name + ")";
		}

		internal Object Clone ()
		{
			return (Object)MemberwiseClone ();
		}

		public static Object Instantiate (Object original)
		{
			// Only a GameObject or a Component can be copied here, and any other Object fails the
			// cast, whereas Unity also clones assets such as textures.
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.Copy (go, null);
			Engine.AwakeTree (copy);
			return original is GameObject ? copy : (Object)copy.components[go.components.IndexOf ((Component)original)];
		}

		public static void Destroy (Object obj, float t = 0)
		{
			if (!ReferenceEquals (obj, null)) Engine.ScheduleDestroy (obj, t);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		Transform _transform;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			tag = "Untagged";
			_transform = new Transform ();
			_transform.gameObject = this;
			components.Add (_transform);
			Engine.objects.Add (this);
		}

		public Transform transform { get { return _transform; } }
		/// <summary>
		/// Any string is taken as a tag here; Unity throws when a tag is set that the project has
		/// not defined.
		/// </summary>
		public string tag { get; set; }

		public bool activeInHierarchy {
			get {
				for (Transform t = _transform; t != null; t = t.parent)
					if (!t.gameObject.active) return false;
				return !destroyed;
			}
		}

		public void SetActive (bool value)
		{
			active = value;
			if (value) Engine.AwakeTree (this);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public T[] GetComponents<T> ()
		{
			return components.Where (c => !c.destroyed).OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Engine.Register (c);
			if (activeInHierarchy) Engine.Awake (c);
			return c;
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ())
				Engine.Call (b, methodName, value);
		}

		public static GameObject Find (string name)
		{
			string[] path = name.Split ('/');
			foreach (GameObject go in Engine.objects.ToArray ()) {
				if (go.name != path[0] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				for (int i = 1; i < path.Length && t != null; i++) t = t.Find (path[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			return Engine.objects.Where (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.GetComponents<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine (this, routine);
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return _parent; }
			set {
				SetParent (value);
				if (value != null) Engine.AwakeTree (gameObject);
			}
		}

		internal void SetParent (Transform value)
		{
			Vector3 pos = position, scale = lossyScale;
			if (_parent != null) _parent.children.Remove (this);
			_parent = value;
			if (value != null) value.children.Add (this);
			position = pos;
			Vector3 ps = value == null ? Vector3.one : value.lossyScale;
			localScale = new Vector3 (scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
		}

		public Vector3 lossyScale {
			get { return _parent == null ? localScale : Vector3.Scale (_parent.lossyScale, localScale); }
		}

		public Vector3 position {
			// Rotation plays no part in world position or scale here, while Unity rotates the
			// local offset by the parent's rotation.
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale (_parent.lossyScale, localPosition); }
			set {
				if (_parent == null) { localPosition = value; return; }
				Vector3 s = _parent.lossyScale, d = value - _parent.position;
				localPosition = new Vector3 (d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public int childCount { get { return children.Count (c => !c.gameObject.destroyed); } }

		public Transform GetChild (int index)
		{
			// An index out of range throws ArgumentOutOfRangeException from ElementAt, where Unity
			// throws UnityException.
			return children.Where (c => !c.gameObject.destroyed).ElementAt (index);
		}

		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.gameObject.name == part && !c.gameObject.destroyed);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild (string name)
		{
			return Find (name);
		}

		public void Rotate (Vector3 axis, float angle)
		{
			rotation = rotation * Quaternion.AngleAxis (angle, axis);
		}
	}
}
