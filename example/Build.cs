/*
 * Creates game objects the way a Unity scene holds them and attaches NGUI widgets, colliders,
 * audio sources and art to them. Obj makes and places every object, and the other helpers add
 * components on top of it, so the scene builders can wire script fields to the results.
 */
using UnityEngine;

// Small helpers the scene builders use to make objects as a Unity scene would hold them.
public static class Build
{
	/// <summary>
	/// Scenes places the CamLeft and CamRight markers at -640 and +640 on the UI camera.
	/// </summary>
	public const float ScreenHalfWidth = 640;

	/// <summary>
	/// Position is local to the parent and the scale is reset to one. A null tag leaves the default
	/// tag, and active false deactivates the object only after it is fully set up.
	/// </summary>
	public static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, bool active = true)
	{
		var go = new GameObject (name);
		// The object is parented before its localPosition is set, so x and y are measured from the
		// parent.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		go.transform.localScale = Vector3.one;
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive (false);
		return go;
	}

	public static UILabel Label (string name, GameObject parent, float x = 0, float y = 0, string text = "", bool active = true)
	{
		UILabel label = Obj (name, parent, x, y, null, active).AddComponent<UILabel> ();
		label.text = text;
		return label;
	}

	public static UISprite Sprite (GameObject go, string spriteName, int width = 100, int height = 100)
	{
		UISprite s = go.AddComponent<UISprite> ();
		s.spriteName = spriteName;
		s.width = width;
		s.height = height;
		return s;
	}

	public static BoxCollider Box (GameObject go, float width, float height)
	{
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = new Vector3 (width, height, 0);
		return box;
	}

	/// <summary>A clickable widget: sprite and collider.</summary>
	public static GameObject Button (string name, GameObject parent, float x, float y, string tag = null, int width = 100, int height = 60)
	{
		GameObject go = Obj (name, parent, x, y, tag);
		// The sprite is named after the lowercased object name, so a button named "Play" shows
		// sprite "play". Its collider gets the same size as the sprite.
		Sprite (go, name.ToLower (), width, height);
		Box (go, width, height);
		return go;
	}

	public static T Add<T> (GameObject go, System.Action<T> setup = null) where T : Component, new()
	{
		T c = go.AddComponent<T> ();
		// The setup delegate runs right after AddComponent and before the caller gets the
		// component, so field values are in place before any other code reads them.
		if (setup != null) setup (c);
		return c;
	}

	public static AudioSource Audio (GameObject go, string clip = null)
	{
		AudioSource src = go.AddComponent<AudioSource> ();
		// Sources never start on their own; a script has to play them.
		src.playOnAwake = false;
		if (clip != null) src.clip = Clip (clip);
		return src;
	}

	public static UnityEngine.Sprite Art (string name, float width = 1, float height = 1)
	{
		return new UnityEngine.Sprite (name, width, height);
	}

	public static UnityEngine.Sprite[] Arts (string prefix, int count)
	{
		var arr = new UnityEngine.Sprite[count];
		// Names are numbered from 1, so Arts("base", 3) gives base1, base2 and base3.
		for (int i = 0; i < count; i++) arr[i] = Art (prefix + (i + 1));
		return arr;
	}

	public static AudioClip Clip (string name)
	{
		return new AudioClip (name);
	}

	/// <summary>The NGUI root, scaled so that one local unit is one pixel, with its UI camera.</summary>
	public static GameObject Root (out GameObject camera)
	{
		GameObject root = Obj ("UI Root");
		// With a screen 720 pixels high, s is 2/720 ≈ 0.00278, so 720 local units span 2 world
		// units.
		float s = 2f / Screen.height;
		root.transform.localScale = new Vector3 (s, s, s);
		camera = Obj ("Camera", root);
		camera.AddComponent<Camera> ();
		camera.AddComponent<UICamera> ();
		return root;
	}

	public static TweenColor Fade (GameObject go)
	{
		// The sprite covers the whole screen and takes its name from the lowercased object name.
		// TweenColor then changes the color of that widget.
		Sprite (go, go.name.ToLower (), Screen.width, Screen.height);
		return go.AddComponent<TweenColor> ();
	}
}
