using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the game through the host as a player would, each test with its own saved data and settings.
public static class Play
{
	/// <summary>
	/// Cleared on every fresh start so that settings never carry over between tests.
	/// </summary>
	static readonly string[] Settings = { "UNITY_SYSTEM_LANGUAGE", "UNITY_PLATFORM", "IMAGE_PICKER_FILE", "ANDROID_EXTERNAL_STORAGE", "UNITY_DATA_PATH" };

	/// <summary>A first launch with no saved data; settings as "NAME=value".</summary>
	public static string Fresh (params string[] settings)
	{
		// A new, empty folder each time means no saved data.
		string dir = Path.Combine (Path.GetTempPath (), "dtt-tests", Guid.NewGuid ().ToString ("N"));
		Environment.SetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH", dir);
		foreach (string s in Settings) Environment.SetEnvironmentVariable (s, null);
		// Each setting needs exactly one '='; any text after a second '=' is dropped.
		foreach (string s in settings) Environment.SetEnvironmentVariable (s.Split ('=')[0], s.Split ('=')[1]);
		return Restart ();
	}

	/// <summary>The setting that points the game at a copy of the shipped config, edited.</summary>
	public static string Config (Func<string, string> edit)
	{
		// Writes the edited copy to its own folder; it applies only once the returned setting is
		// passed to Fresh.
		string data = Path.Combine (Path.GetTempPath (), "dtt-tests", Guid.NewGuid ().ToString ("N"));
		string shipped = File.ReadAllText (Path.Combine (Application.dataPath, "StreamingAssets", "am_config.json"));
		Directory.CreateDirectory (Path.Combine (data, "StreamingAssets"));
		File.WriteAllText (Path.Combine (data, "StreamingAssets", "am_config.json"), edit (shipped));
		return "UNITY_DATA_PATH=" + data;
	}

	// every static of the game and the engine as it stood before the first start
	static readonly (FieldInfo, object)[] FirstValues = typeof(GameVars).Assembly.GetTypes ()
		.Concat (typeof(Engine).Assembly.GetTypes ())
		.Where (t => !t.IsGenericTypeDefinition)
		.SelectMany (t => {
			// Class constructors run first, so the recorded values are the ones their static
			// initialisers set.
			RuntimeHelpers.RunClassConstructor (t.TypeHandle);
			return t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
		})
		.Where (f => !f.IsLiteral && !f.IsInitOnly)
		.Select (f => (f, f.GetValue (null)))
		.ToArray ();

	/// <summary>The game started anew on the same saved data: every static back to its first value.</summary>
	public static string Restart ()
	{
		foreach (var (field, value) in FirstValues) field.SetValue (null, value);
		// Returns what was printed while starting.
		return Capture (Host.Start);
	}

	/// <summary>Runs host commands; returns what the game and the host printed.</summary>
	public static string Run (params string[] commands)
	{
		return Capture (() => {
			foreach (string c in commands) Host.Execute (c);
		});
	}

	/// <summary>
	/// Collects console output while the action runs; the old writer is put back even if the action
	/// throws.
	/// </summary>
	public static string Capture (Action action)
	{
		TextWriter old = Console.Out;
		var text = new StringWriter ();
		Console.SetOut (text);
		try {
			action ();
		} finally {
			Console.SetOut (old);
		}
		return text.ToString ();
	}

	/// <summary>From the start scene into a level, its tutorial closed.</summary>
	public static void ToLevel (string level)
	{
		Run ("wait 6", "click Play");
		// Level 1 is open from the start; progress 7 opens the later levels.
		if (level != "Level 1") PlayerPrefs.SetInt ("GameProgress", 7);
		// The menu is reloaded so its level buttons show the new progress.
		Run ("load Menu", "click Play", "click " + level);
		if (GameObject.Find ("TutorialWindow")) Run ("click Close");
	}

	/// <summary>Lets the game run frame by frame until done, for at most that many seconds.</summary>
	public static bool Until (Func<bool> done, float seconds)
	{
		// Moves one frame at a time; the seconds count game time, not real time.
		for (float t = 0; t < seconds && !done (); t += Engine.FrameTime) Run ("wait " + Engine.FrameTime);
		return done ();
	}

	public static T Get<T> (string name)
	{
		return Host.Find (name).GetComponent<T> ();
	}

	public static string Text (string name)
	{
		return Get<UILabel> (name).text;
	}
}
