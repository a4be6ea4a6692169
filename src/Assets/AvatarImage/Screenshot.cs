/*
 * Captures the rendered screen into a texture and hands it to the ImagePickerInterface on _Gallery
 * for saving. It then optionally starts the Android share flow, which reads the saved path from
 * ImagePickerInterface.lastScreenshot.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Screenshot : MonoBehaviour {
  
	public GameObject SavingP;
	string tmpFilePath;
	
	public void takeScreenshot() {
		takeScreenshot(false);
	}
	
	public void takeScreenshotAndShare() {
		takeScreenshot(true);	
	}
	
	public void takeScreenshot(bool share) {
		try{
			StartCoroutine(_takeScreenshot(share));
		}
		catch (Exception){

		}
	}

	IEnumerator _takeScreenshot(bool share)	{
		//We should only read the screen buffer after rendering is complete
		yield return new WaitForEndOfFrame();


// Create a texture the size of the screen
        int width = Screen.width;
        int height = Screen.height;
        // ReadPixels has to run after WaitForEndOfFrame, and Apply uploads the read pixels to the
        // texture.
        Texture2D screenShot = new Texture2D (width, height);

        // Read the screen into the texture
        screenShot.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		screenShot.Apply();

		try{

			saveScreenshot(screenShot);
			Debug.Log("saveddddd");
		}
		catch {
			Debug.Log("saveddddddddddd NE");
			// A failed save cancels the share request.
			share = false;
		}
		if(share){
			Sharing.share();
		}
		// The save runs synchronously, so the PNG is already written before the texture is
		// destroyed.
		Destroy(screenShot);
	}
	
	/// <summary>
	/// If the write fails, this returns the earlier tmpFilePath, which is null if no write has
	/// succeeded yet.
	/// </summary>
	string saveTMPFile(Texture2D screenShot) {
		Debug.Log ("Application.dataPath = " + Application.dataPath);
		Debug.Log ("Application.persistentDataPath = " + Application.persistentDataPath);
		try{
			byte[] bytes = screenShot.EncodeToPNG();
			File.WriteAllBytes(Application.persistentDataPath 
                + "/temp_screen.png", bytes);
			tmpFilePath = Application.persistentDataPath 
                + "/temp_screen.png";
		}catch{
		     Debug.Log ("saveTMPFile ERROR2");
		}
		Debug.Log("saveTMPFile 3");
		return tmpFilePath;
	}

	void saveScreenshot(Texture2D screenShot)
	{
		ImagePickerInterface picker = GameObject.Find("_Gallery").GetComponent<ImagePickerInterface>();
		picker.saveImageToGallery(screenShot);
		StartCoroutine(save());
	}
	IEnumerator save()
	{
		yield return new WaitForSeconds(1.5f);
	}
}
