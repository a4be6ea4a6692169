// Stand-in for the Unity engine's player loop and its static services (Application, Time, Input,
// Screen, PlayerPrefs, Debug, coroutines). Not Unity: a plain loop of frames that a host (example/)
// drives, calling the scripts' Awake, Start, FixedUpdate, Update, OnTriggerEnter and OnDestroy
// in Unity's order. Settings come from environment variables (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static List<Routine> routines = new List<Routine> ();
		static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static bool building;
		static float fixedClock;
		static string pendingLevel;
		static int frame;

		/// <summary>The host's scene list in build order, and the code that builds a scene by name.</summary>
		public static string[] Scenes = new string[0];
		public static Action<string> BuildScene;
		/// <summary>
		/// Each Step advances game time by exactly FrameTime, scaled by timeScale, unlike Unity,
		/// where a frame's deltaTime follows the real time the frame took.
		/// </summary>
		public static float FrameTime = 0.02f;
		public static bool QuitRequested;
		public static string SceneName = "";
		public static int LoadCount;

		/// <summary>A new run of the game: no objects, fresh time and input, settings read again.</summary>
		public static void Reset ()
		{
			objects.Clear (); behaviours.Clear (); routines.Clear (); destroyQueue.Clear ();
			Physics.Reset ();
			pendingLevel = null; QuitRequested = false; SceneName = "";
			Time.timeScale = 1; Time.time = Time.unscaledTime = 0; fixedClock = 0;
			Input.Clear ();
			PlayerPrefs.Reload ();
		}

		public static void LoadScene (string name)
		{
			foreach (GameObject go in objects.ToArray ()) DestroyNow (go);
			objects.Clear (); behaviours.Clear (); routines.Clear (); destroyQueue.Clear ();
			SceneName = name;
			LoadCount++;
			building = true;
			try {
				BuildScene (name);
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray ()) AwakeTree (go);
		}

		/// <summary>Every active object of the scene, in the order they were made.</summary>
		public static GameObject[] AllActive ()
		{
			return objects.Where (go => go.activeInHierarchy).ToArray ();
		}

		internal static void RequestLoad (string name)
		{
			if (Array.IndexOf (Scenes, name) < 0) Debug.LogError ("Level '" + name + "' couldn't be loaded: not in the scene list");
			else pendingLevel = name;
		}

		/// <summary>One frame: Start, fixed steps with triggers, Update, coroutines, end of frame, destroys, a level load.</summary>
		public static void Step ()
		{
			float dt = FrameTime;
			frame++;
			Time.unscaledDeltaTime = dt;
			Time.unscaledTime += dt;
			Time.time += dt * Time.timeScale;
			RunStarts ();
			fixedClock += dt * Time.timeScale;
			while (fixedClock >= Time.fixedDeltaTime) {
				fixedClock -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Live ()) Call (b, "FixedUpdate");
				Physics.Step ();
				RunStarts ();
			}
			Time.deltaTime = dt * Time.timeScale;
			foreach (MonoBehaviour b in Live ()) Call (b, "Update");
			RunRoutines (false);
			Input.EndFrame ();
			RunRoutines (true);
			foreach (var d in destroyQueue.ToArray ())
				if (d.Value <= Time.time) { destroyQueue.Remove (d); DestroyNow (d.Key); }
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene (level);
			}
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			return behaviours.ToArray ().Where (b => b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);
		}

		static void RunStarts ()
		{
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (b.awoken && !b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call (b, "Start");
				}
		}

		internal static void Register (Component c)
		{
			if (c is MonoBehaviour b) behaviours.Add (b);
			if (c is Collider col) Physics.Add (col);
		}

		internal static void Awake (Component c)
		{
			if (building || !(c is MonoBehaviour b) || b.awoken) return;
			b.awoken = true;
			Call (b, "Awake");
		}

		internal static void AwakeTree (GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray ()) Awake (c);
			foreach (Transform t in go.transform.children.ToArray ()) AwakeTree (t.gameObject);
		}

		/// <summary>Calls a script's method by name, as Unity's messages do; an exception is logged and the frame goes on.</summary>
		internal static void Call (MonoBehaviour b, string name, object arg = null)
		{
			int wanted = arg == null ? 0 : 1;
			string key = b.GetType ().FullName + "." + name + wanted;
			if (!methods.TryGetValue (key, out MethodInfo m)) {
				for (Type t = b.GetType (); m == null && t != null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (x => x.Name == name && x.GetParameters ().Length <= 1)
						.OrderBy (x => x.GetParameters ().Length == wanted ? 0 : 1).FirstOrDefault ();
				methods[key] = m;
			}
			if (m == null) return;
			try {
				object result = m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator e) StartCoroutine (b, e);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}

		internal static GameObject Copy (GameObject original, Transform parent)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (original, map);
			if (parent != null) copy.transform.SetParent (parent);
			foreach (Object o in map.Values.ToArray ())
				if (o is Component c && !(c is Transform)) Remap (c, map);
			foreach (Object o in map.Values)
				if (o is Component c) Register (c);
			return copy;
		}

		static GameObject CopyTree (GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (original.name + (map.Count == 0 ? "(Clone)" : ""));
			copy.tag = original.tag;
			copy.active = original.active;
			Transform t = copy.transform;
			t.localPosition = original.transform.localPosition;
			t.localScale = original.transform.localScale;
			t.rotation = original.transform.rotation;
			map[original] = copy;
			map[original.transform] = t;
			foreach (Component c in original.components.Where (c => !(c is Transform) && !c.destroyed)) {
				var clone = (Component)c.Clone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add (clone);
				map[c] = clone;
			}
			foreach (Transform child in original.transform.children.Where (c => !c.gameObject.destroyed).ToArray ()) {
				GameObject cc = CopyTree (child.gameObject, map);
				cc.transform.SetParent (t);
				cc.transform.localPosition = child.localPosition;
				cc.transform.localScale = child.localScale;
			}
			return copy;
		}

		static void Remap (Component c, Dictionary<Object, Object> map)
		{
			for (Type type = c.GetType (); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (c);
					if (v is Object o && map.TryGetValue (o, out Object to)) f.SetValue (c, to);
					else if (v is Array a && typeof(Object).IsAssignableFrom (a.GetType ().GetElementType ())) {
						var na = (Array)a.Clone ();
						for (int i = 0; i < na.Length; i++)
							if (na.GetValue (i) is Object e && map.TryGetValue (e, out Object te)) na.SetValue (te, i);
						f.SetValue (c, na);
					}
				}
		}

		internal static void ScheduleDestroy (Object obj, float delay)
		{
			destroyQueue.Add (new KeyValuePair<Object, float> (obj, Time.time + delay));
		}

		static void DestroyNow (Object obj)
		{
			if (obj.destroyed) return;
			if (!(obj is GameObject) && !(obj is Component)) {
				obj.destroyed = true;
				return;
			}
			if (obj is Component comp && !(comp is Transform)) {
				comp.destroyed = true;
				if (comp is MonoBehaviour mb && mb.awoken) Call (mb, "OnDestroy");
				Forget (comp);
				return;
			}
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			foreach (Transform child in go.transform.children.ToArray ()) DestroyNow (child.gameObject);
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour b && b.awoken && !b.destroyed) Call (b, "OnDestroy");
			go.destroyed = true;
			foreach (Component c in go.components) { c.destroyed = true; Forget (c); }
			if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
			objects.Remove (go);
		}

		static void Forget (Component c)
		{
			if (c is MonoBehaviour b) behaviours.Remove (b);
			if (c is Collider col) Physics.colliders.Remove (col);
		}

		/// <summary>Sends OnApplicationQuit to every script and asks the host to end.</summary>
		internal static void Quit ()
		{
			foreach (MonoBehaviour b in behaviours.ToArray ()) Call (b, "OnApplicationQuit");
			PlayerPrefs.Save ();
			QuitRequested = true;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator> ();
			public object wait;
			public float until;
			public int frame;
			public Coroutine handle;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator e)
		{
			var r = new Routine { owner = owner, handle = new Coroutine () };
			r.stack.Push (e);
			routines.Add (r);
			Advance (r);
			return r.handle;
		}

		static void Advance (Routine r)
		{
			while (r.stack.Count > 0) {
				bool more;
				try {
					more = r.stack.Peek ().MoveNext ();
				} catch (Exception ex) {
					Debug.LogException (ex);
					more = false;
				}
				if (!more) { r.stack.Pop (); continue; }
				object y = r.stack.Peek ().Current;
				if (y is IEnumerator nested) { r.stack.Push (nested); continue; }
				r.wait = y;
				r.frame = frame;
				if (y is WaitForSeconds w) r.until = Time.time + w.seconds;
				return;
			}
			r.handle.done = true;
			routines.Remove (r);
		}

		static void RunRoutines (bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove (r); r.handle.done = true; continue; }
				if ((r.wait is WaitForEndOfFrame) != endOfFrame || (!endOfFrame && r.frame == frame)) continue;
				if (r.wait is WaitForSeconds && Time.time < r.until) continue;
				if (r.wait is Coroutine c && !c.done) continue;
				Advance (r);
			}
		}
	}

	public sealed class Coroutine
	{
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}

	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time, unscaledTime;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode
	{
		/// <summary>
		/// Only these four keys exist here, unlike Unity's KeyCode with its many keys.
		/// </summary>
		None, Escape, LeftArrow, RightArrow
	}

	/// <summary>Input as the host sets it for the coming frame.</summary>
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		static bool mouseHeld, mouseDown;
		static Vector3 lastMouse;
		public static Vector3 mousePosition;

		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		/// <summary>
		/// Only the left button (0) is modelled; buttons 1 and 2 always read false here, unlike
		/// Unity.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }

		/// <summary>"Mouse X": how far the mouse moved this frame.</summary>
		public static float GetAxis (string axis)
		{
			// Gives the x change since the last frame end times 0.1, so 50 pixels right gives 5.
			// Any other axis name gives 0 here, whereas Unity reads its configured axes such as
			// Horizontal.
			return axis == "Mouse X" ? (mousePosition.x - lastMouse.x) * 0.1f : 0;
		}

		public static void PressKey (KeyCode key) { held.Add (key); down.Add (key); }
		public static void ReleaseKey (KeyCode key) { held.Remove (key); }

		public static void SetMouseButton (bool pressed)
		{
			mouseDown = pressed && !mouseHeld;
			mouseHeld = pressed;
		}

		internal static void EndFrame ()
		{
			down.Clear ();
			mouseDown = false;
			lastMouse = mousePosition;
		}

		internal static void Clear ()
		{
			held.Clear (); down.Clear ();
			mouseHeld = mouseDown = false;
			mousePosition = lastMouse = Vector3.zero;
		}
	}

	public struct Resolution
	{
		public int width, height;
	}

	public enum ScreenOrientation
	{
		Portrait, LandscapeLeft
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed 1280×720 landscape values, unlike Unity, which reports the device's
		/// screen.
		/// </summary>
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public enum RuntimePlatform
	{
		OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android
	}

	public enum SystemLanguage
	{
		Chinese, ChineseSimplified, ChineseTraditional, Danish, English, Faroese, French, German, Hindi, Italian, Japanese, Korean,
		Norwegian, Polish, Portuguese, Russian, Spanish, Turkish, Unknown
	}

	public static class Application
	{
		static string Setting (string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable (name);
			return string.IsNullOrEmpty (v) ? fallback : v;
		}

		/// <summary>UNITY_PERSISTENT_DATA_PATH, else a folder in the user's local data.</summary>
		public static string persistentDataPath {
			get { return Setting ("UNITY_PERSISTENT_DATA_PATH", Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "DefendTheTower")); }
		}

		/// <summary>The game's data beside the program (its StreamingAssets).</summary>
		public static string dataPath {
			get { return Setting ("UNITY_DATA_PATH", Path.Combine (AppContext.BaseDirectory, "Assets")); }
		}

		/// <summary>UNITY_PLATFORM (Android, OSXPlayer, ...), Android as the game is built.</summary>
		public static RuntimePlatform platform {
			// Read from a setting rather than the real platform as in Unity; a value that names no
			// member makes Enum.Parse throw.
			get { return Enum.Parse<RuntimePlatform> (Setting ("UNITY_PLATFORM", "Android"), true); }
		}

		/// <summary>UNITY_SYSTEM_LANGUAGE (German, French, ...), English when unset.</summary>
		public static SystemLanguage systemLanguage {
			// Read from a setting rather than from the device as in Unity. This enum lists fewer
			// languages than Unity's, and any other value gives Unknown.
			get { return Enum.TryParse (Setting ("UNITY_SYSTEM_LANGUAGE", "English"), true, out SystemLanguage l) ? l : SystemLanguage.Unknown; }
		}

		public static string loadedLevelName { get { return Engine.SceneName; } }
		public static int loadedLevel { get { return Array.IndexOf (Engine.Scenes, Engine.SceneName); } }

		public static void LoadLevel (string name)
		{
			Engine.RequestLoad (name);
		}

		public static void LoadLevel (int index)
		{
			if (index < 0 || index >= Engine.Scenes.Length) Debug.LogError ("Level " + index + " couldn't be loaded: not in the scene list");
			else Engine.RequestLoad (Engine.Scenes[index]);
		}

		public static void Quit ()
		{
			Engine.Quit ();
		}
	}

	/// <summary>Kept in PlayerPrefs.json under persistentDataPath, written on Save and on quit.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int> ();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float> ();
		}

		static Store store;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Store Data {
			get {
				if (store == null)
					store = File.Exists (FilePath) ? JsonSerializer.Deserialize<Store> (File.ReadAllText (FilePath)) : new Store ();
				return store;
			}
		}

		internal static void Reload () { store = null; }

		public static int GetInt (string key) { return Data.ints.TryGetValue (key, out int v) ? v : 0; }
		public static void SetInt (string key, int value) { Data.ints[key] = value; }
		public static float GetFloat (string key) { return Data.floats.TryGetValue (key, out float v) ? v : 0; }
		public static void SetFloat (string key, float value) { Data.floats[key] = value; }
		public static void DeleteAll () { store = new Store (); }

		public static void Save ()
		{
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Data));
		}
	}

	public interface ILogger
	{
		void Log (object message);
		void LogException (Exception exception);
	}

	public static class Debug
	{
		class ConsoleLogger : ILogger
		{
			public void Log (object message) { Console.WriteLine (message); }
			/// <summary>
			/// Prints only the exception's type, message and first stack line, where Unity logs the
			/// whole stack trace.
			/// </summary>
			public void LogException (Exception e) { Console.WriteLine ("Exception: " + e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n')[0].Trim ()); }
		}

		public static ILogger unityLogger { get; } = new ConsoleLogger ();

		public static void Log (object message) { unityLogger.Log (message); }
		public static void LogError (object message) { unityLogger.Log ("Error: " + message); }
		public static void LogException (Exception e) { unityLogger.LogException (e); }
	}
}
