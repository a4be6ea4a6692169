// Stand-in for NGUI, the user-interface toolkit (UIWidget, UILabel, UISprite, UITexture, UI2DSprite,
// UISpriteAnimation, NGUITools, TweenPosition, TweenColor, UICamera, UICursor): the members the
// game calls, plain. Nothing is drawn; widgets keep their state, tweens move it over time.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100, depth;

	public float alpha { get { return color.a; } set { color.a = value; } }

	public void ResetAnchors ()
	{
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 20;
	public Object ambigiousFont;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1;

	public void MakePixelPerfect ()
	{
	}
}

public class UITexture : UIWidget
{
}

public class UI2DSprite : UIWidget
{
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
}

public static class NGUITools
{
	public static GameObject AddChild (GameObject parent)
	{
		var go = new GameObject ();
		go.transform.SetParent (parent.transform);
		Place (go);
		return go;
	}

	/// <summary>A copy of the prefab under the parent, at local zero with scale one.</summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Engine.Copy (prefab, parent.transform);
		Place (go);
		Engine.AwakeTree (go);
		return go;
	}

	static void Place (GameObject go)
	{
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.transform.rotation = Quaternion.identity;
	}

	public static void Destroy (Object obj)
	{
		Object.Destroy (obj);
	}
}

public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1;
	float elapsed;

	/// <summary>Moves the object's localPosition to pos over duration seconds of real time.</summary>
	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tp = go.GetComponent<TweenPosition> () ?? go.AddComponent<TweenPosition> ();
		tp.from = go.transform.localPosition;
		tp.to = pos;
		tp.duration = duration;
		tp.elapsed = 0;
		tp.enabled = true;
		if (duration <= 0) tp.Update ();
		return tp;
	}

	void Update ()
	{
		elapsed += Time.unscaledDeltaTime;
		float t = duration <= 0 ? 1 : Mathf.Clamp01 (elapsed / duration);
		transform.localPosition = from + (to - from) * t;
		if (t >= 1) enabled = false;
	}
}

public class TweenColor : MonoBehaviour
{
	public Color from = new Color (0, 0, 0, 0), to = new Color (0, 0, 0, 0.7f);
	public float duration = 0.5f;
	float elapsed;
	bool playing;

	public void ResetToBeginning ()
	{
		elapsed = 0;
		playing = false;
		Apply (0);
	}

	public void PlayForward ()
	{
		playing = true;
	}

	void Update ()
	{
		if (!playing) return;
		elapsed += Time.unscaledDeltaTime;
		Apply (Mathf.Clamp01 (elapsed / duration));
		if (elapsed >= duration) playing = false;
	}

	void Apply (float t)
	{
		UIWidget w = GetComponent<UIWidget> ();
		if (w != null) w.color = Color.Lerp (from, to, t);
	}
}

public class UICamera : MonoBehaviour
{
	/// <summary>The camera of the first live UICamera.</summary>
	public static Camera mainCamera {
		get {
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && go.GetComponent<UICamera> () != null) return go.GetComponent<Camera> ();
			return null;
		}
	}

	/// <summary>Sends an event to a widget by NGUI's rule: only an active object whose collider is enabled.</summary>
	public static bool Notify (GameObject go, string funcName, object obj)
	{
		Collider c = go == null ? null : go.GetComponent<Collider> ();
		if (go == null || !go.activeInHierarchy || c == null || !c.enabled) return false;
		go.SendMessage (funcName, obj);
		return true;
	}
}

public class UICursor : MonoBehaviour
{
	void Update ()
	{
		Camera cam = UICamera.mainCamera;
		if (cam == null) return;
		Vector3 p = cam.ScreenToWorldPoint (Input.mousePosition);
		transform.position = new Vector3 (p.x, p.y, transform.position.z);
	}
}
