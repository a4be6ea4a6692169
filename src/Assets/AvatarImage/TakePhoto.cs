/*
 * Reacts to clicks on the object it sits on, chosen by that object's name. BSave saves a
 * screenshot, BShare saves and shares, and BFace shares only when Diffusion reports a Facebook
 * connection; otherwise it shows a warning label for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TakePhoto : MonoBehaviour {

	/// <summary>
	/// Public static value: 1 after a BFace click, 0 after BSave or BShare.
	/// </summary>
	public static int face;
	static bool FaceConnected;
	void Start () {
	}
	void OnClick()
	{
		switch(gameObject.name)
		{
			case "BSave":
			face = 0;
			buttonSave();
			return;
			case "BShare":
			face = 0;
			buttonShare();
			return;
			case "BFace":
			face = 1;
			FaceConnected = Diffusion.isFacebookConnected();
			if(FaceConnected)
			{
				buttonShare();
			}
			else
			{
				StartCoroutine(ShowWarning());
			}
			return;
		}
	}
	IEnumerator ShowWarning()
	{
		UILabel warningObject = GameObject.Find("WarningSharingLabel").GetComponent<UILabel>();
		warningObject.alpha = 1;
		warningObject.text = Words.T1;
		Debug.Log("Label found");
		yield return new WaitForSeconds(2);
		warningObject.alpha = 0;
	}

	void buttonShare()
	{
		print("share");
		Screenshot screenshot = GameObject.Find("UI Root").GetComponent<Screenshot>();
		screenshot.takeScreenshotAndShare();
	}
	
	void buttonSave()
	{
		print("save");
		Screenshot screenshot = GameObject.Find("UI Root").GetComponent<Screenshot>();
		screenshot.takeScreenshot();
	}
}
