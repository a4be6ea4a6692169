/*
 * Runs the game from standard input. Main builds the first scene through Start, then reads lines
 * until input ends or the game asks to quit, skipping blank lines and lines starting with '#'.
 * Each remaining command is echoed and handed to Execute, which dispatches on the first word. The
 * gestures set Input's mouse and buttons, deliver NGUI-style events through UICamera.Notify, and
 * advance the engine with Engine.Step. A failed command prints one 'cannot:' line and the loop
 * goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The console host: does Unity's and the player's part. It starts the Start scene, runs frames of
// FrameTime seconds, and turns typed commands into the player's input (see README.md).
public static class Host
{
	public static void Main ()
	{
		// Start must run before the loop, because it installs the scene list and builder that
		// loading a scene relies on.
		Start ();
		string line;
		// The quit check comes first, so no further line is read once a script has called
		// Application.Quit. A null from ReadLine means input has ended.
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0 || line.TrimStart ().StartsWith ("#")) continue;
			Console.WriteLine ("> " + line.Trim ());
			Execute (line);
		}
		if (Engine.QuitRequested) Console.WriteLine ("(the game quit)");
	}

	public static void Start ()
	{
		Engine.Reset ();
		Engine.Scenes = Scenes.List;
		Engine.BuildScene = Scenes.Build;
		// The first entry of Scenes.List is the starting scene; loading it builds and awakes its
		// objects at once, without running a frame.
		Engine.LoadScene (Scenes.List[0]);
	}

	/// <summary>Carries out one command; one line says why when it cannot.</summary>
	public static void Execute (string line)
	{
		// Splits into at most two parts, so 'drag A B' gives the command 'drag' and the argument
		// 'A B'.
		string[] w = line.Trim ().Split (' ', 2);
		string arg = w.Length > 1 ? w[1].Trim () : "";
		// Remembering LoadCount lets the step below notice a scene loaded during this command,
		// whether by 'load' or by a script during the command's frames.
		int loads = Engine.LoadCount;
		try {
			switch (w[0]) {
			case "click": Click (Find (arg)); break;
			case "drag": Drag (arg); break;
			case "hover": Hover (arg); break;
			case "tap": Tap (Find (arg)); break;
			case "key": Key (arg); break;
			case "send": Send (arg); break;
			// The invariant culture wants '0.5', not '0,5'; a bad number throws FormatException,
			// which is caught below.
			case "wait": Wait (float.Parse (arg, CultureInfo.InvariantCulture)); break;
			case "load": Load (arg); break;
			case "show": Show (); break;
			case "quit": Application.Quit (); break;
			default: throw new HostException ("unknown command '" + w[0] + "' (click, drag, hover, tap, key, send, wait, load, show, quit)");
			}
			// A freshly loaded scene has only been built and awoken, so one more frame runs its
			// Start methods before the next command. This is skipped after a quit.
			if (Engine.LoadCount != loads && !Engine.QuitRequested) Engine.Step ();
		} catch (HostException e) {
			Console.WriteLine ("cannot: " + e.Message);
		} catch (FormatException) {
			Console.WriteLine ("cannot: '" + arg + "' is not a number of seconds");
		}
	}

	class HostException : Exception
	{
		public HostException (string message) : base (message)
		{
		}
	}

	/// <summary>The active object of that name (or path); NAME#N is the Nth of that name.</summary>
	public static GameObject Find (string name)
	{
		string[] parts = name.Split ('#');
		// NAME#N counts from 1, and a missing or non-numeric suffix means 1. For example,
		// 'Button#2' is the second active Button and 'Button#x' is the first; 0 or less finds
		// nothing.
		int n = parts.Length > 1 && int.TryParse (parts[1], out int k) ? k : 1;
		// Matches after the first are compared by exact name among Engine.AllActive, in creation
		// order.
		GameObject go = n == 1 ? GameObject.Find (parts[0]) : Engine.AllActive ().Where (o => o.name == parts[0]).ElementAtOrDefault (n - 1);
		if (go == null) throw new HostException ("no active object named '" + name + "' in " + Application.loadedLevelName);
		return go;
	}

	static void Notify (GameObject go, string message, object value)
	{
		// Notify gives false for an inactive object or one without an enabled collider; the
		// command then fails rather than silently doing nothing.
		if (!UICamera.Notify (go, message, value))
			throw new HostException (go.name + " cannot be clicked: its collider is off or missing");
	}

	public static void Click (GameObject go)
	{
		// The mouse moves first, so scripts that read Input.mousePosition in OnClick see it over
		// the object.
		MouseTo (go);
		Notify (go, "OnClick", null);
		Engine.Step ();
	}

	static void Hover (string arg)
	{
		string[] w = arg.Split (' ');
		if (w.Length != 2 || (w[1] != "on" && w[1] != "off")) throw new HostException ("hover takes NAME on|off");
		GameObject go = Find (w[0]);
		MouseTo (go);
		Notify (go, "OnHover", w[1] == "on");
		Engine.Step ();
	}

	/// <summary>Press on NAME, move the mouse onto ONTO over a few frames, release.</summary>
	static void Drag (string arg)
	{
		string[] w = arg.Split (' ');
		if (w.Length != 2) throw new HostException ("drag takes NAME ONTO");
		GameObject from = Find (w[0]);
		// Both ends are found up front, so a missing target or UI camera fails before any button
		// is pressed.
		Vector3 start = ScreenPoint (from), end = ScreenPoint (Find (w[1]));
		Input.mousePosition = start;
		Input.SetMouseButton (true);
		// A refused press releases the button again, so a failed drag leaves no held mouse button
		// behind.
		try {
			Notify (from, "OnPress", true);
		} catch (HostException) {
			Input.SetMouseButton (false);
			throw;
		}
		Engine.Step ();
		// Ten frames move the mouse in equal steps, and i=10 lands exactly on the end; from x=0 to
		// x=100 this gives 10, 20 … 100.
		for (int i = 1; i <= 10; i++) {
			Input.mousePosition = start + (end - start) * (i / 10f);
			Engine.Step ();
		}
		Input.SetMouseButton (false);
		// The release goes through SendMessage, not Notify, so it still arrives if the collider
		// was turned off during the drag.
		if (from) from.SendMessage ("OnPress", false);
		Engine.Step ();
		Engine.Step ();
	}

	static void Tap (GameObject go)
	{
		MouseTo (go);
		// Uses only the raw mouse, with no events. GetMouseButtonDown is true in the press frame
		// only, since Input.EndFrame clears it.
		Input.SetMouseButton (true);
		Engine.Step ();
		Input.SetMouseButton (false);
		Engine.Step ();
	}

	static void Key (string name)
	{
		if (!Enum.TryParse (name, out KeyCode key) || key == KeyCode.None)
			throw new HostException ("no key '" + name + "' (" + string.Join (", ", Enum.GetNames (typeof(KeyCode)).Skip (1)) + ")");
		// The key reads as down and held for exactly one frame, then is released without running
		// another frame.
		Input.PressKey (key);
		Engine.Step ();
		Input.ReleaseKey (key);
	}

	static void Send (string arg)
	{
		string[] w = arg.Split (' ');
		if (w.Length != 2) throw new HostException ("send takes NAME METHOD");
		Find (w[0]).SendMessage (w[1]);
		Engine.Step ();
	}

	public static void Wait (float seconds)
	{
		// Runs seconds divided by FrameTime frames, rounded: with FrameTime 0.02, 'wait 1' runs 50
		// frames. It stops early if the game quits.
		for (int i = 0; i < Math.Round (seconds / Engine.FrameTime) && !Engine.QuitRequested; i++) Engine.Step ();
	}

	public static void Load (string scene)
	{
		// Unlike Application.LoadLevel, which waits for the end of a frame, Engine.LoadScene
		// replaces the scene at once.
		if (Array.IndexOf (Scenes.List, scene) < 0) throw new HostException ("no scene '" + scene + "' (" + string.Join (", ", Scenes.List) + ")");
		Engine.LoadScene (scene);
	}

	/// <summary>The scene's name and the text of every active label.</summary>
	static void Show ()
	{
		Console.WriteLine ("scene: " + Application.loadedLevelName);
		foreach (GameObject go in Engine.AllActive ()) {
			UILabel label = go.GetComponent<UILabel> ();
			// Empty and fully transparent labels are skipped, and newlines become spaces so each
			// label prints on one line.
			if (label != null && label.text != "" && label.alpha > 0) Console.WriteLine ("  " + Path (go) + ": " + label.text.Replace ("\n", " "));
		}
	}

	static string Path (GameObject go)
	{
		string path = go.name;
		// Climbs the parents and stops below one named 'UI Root' or 'Camera', so UI
		// Root/Panel/Title prints as Panel/Title.
		for (Transform p = go.transform.parent; p != null && p.name != "UI Root" && p.name != "Camera"; p = p.parent) path = p.name + "/" + path;
		return path;
	}

	static Vector3 ScreenPoint (GameObject go)
	{
		Camera cam = UICamera.mainCamera;
		if (cam == null) throw new HostException ("no UI camera in " + Application.loadedLevelName);
		return cam.WorldToScreenPoint (go.transform.position);
	}

	static void MouseTo (GameObject go)
	{
		// Without a UI camera the mouse simply stays put, so click and tap still reach the object.
		if (UICamera.mainCamera != null) Input.mousePosition = ScreenPoint (go);
	}
}
