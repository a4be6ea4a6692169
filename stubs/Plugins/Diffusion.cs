// Stand-in for the iOS share plug-in with its Facebook sign-in (Diffusion), a device service that is
// not rebuilt: there is no Facebook account here unless a test's own call connects one.
using System.IO;
using UnityEngine;

public enum DiffusionPlatform
{
	ShareSheet, Facebook
}

public class Diffusion : MonoBehaviour
{
	static bool facebookConnected;

	public static bool isFacebookConnected ()
	{
		return facebookConnected;
	}

	/// <summary>For tests only: an account signed in, or not.</summary>
	public static void ConnectFacebookForTest (bool connected)
	{
		facebookConnected = connected;
	}

	public void Share (string message, string url, string file)
	{
		Post (DiffusionPlatform.ShareSheet, message, url, file);
	}

	public void PostToFacebook (string message, string url, string file)
	{
		if (!facebookConnected) throw new System.InvalidOperationException ("no Facebook account");
		Post (DiffusionPlatform.Facebook, message, url, file);
	}

	void Post (DiffusionPlatform platform, string message, string url, string file)
	{
		if (!File.Exists (file)) throw new FileNotFoundException ("no file to share", file);
		Debug.Log ("[diffusion] " + platform + ": " + file + " " + message + " " + url);
		gameObject.SendMessage ("OnCompleted", platform);
	}
}
