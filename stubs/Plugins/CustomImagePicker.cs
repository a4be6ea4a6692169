// Stand-in for the gallery and camera plug-in (CustomImagePicker), a device that is not rebuilt:
// the picked file is the one the setting IMAGE_PICKER_FILE names; with none set, the user cancels.
using System;
using System.IO;
using UnityEngine;

public class CustomImagePicker : MonoBehaviour
{
	public event Action<string> onSuccessfulPhoto, onCancel, onError, onWarning, onVerbose, onNull;
	bool fromCamera;

	public void Initialize ()
	{
		Debug.Log ("[image picker] ready");
	}

	public void SetParameters (string title, string message, int maxWidth, int maxHeight, bool keepRatio, bool camera, bool crop)
	{
		fromCamera = camera;
	}

	public void StartImagePicker ()
	{
		string file = Environment.GetEnvironmentVariable ("IMAGE_PICKER_FILE");
		Debug.Log ("[image picker] " + (fromCamera ? "camera" : "gallery") + ": " + (string.IsNullOrEmpty (file) ? "cancelled" : file));
		if (string.IsNullOrEmpty (file)) onCancel?.Invoke ("cancelled");
		else onSuccessfulPhoto?.Invoke (file);
	}

	public void ManualLoad (string file)
	{
		try {
			File.ReadAllBytes (file);
			onSuccessfulPhoto?.Invoke (file);
		} catch (Exception e) {
			onError?.Invoke (e.Message);
		}
	}
}
