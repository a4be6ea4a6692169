/*
 * Opens a camera or gallery picker via the CustomImagePicker on _Gallery, loads the chosen path
 * into a texture, and saves PNGs under external storage. The static alowLoad flag gates picking:
 * the Get methods clear it before starting the picker, and the loaded, error, cancel and null
 * callbacks set it again. Start wires these callbacks, so it must run first. saveImageToGallery
 * records the written path in lastScreenshot for the sharing code.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ImagePickerInterface : MonoBehaviour {

	public static string lastScreenshot;
	public static bool alowLoad = true;
	public static bool isImageLoaded = false;
	public string dirName;

	// Use this for initialization
	void Start () {
		InitImagePlugins();
		dirName = "MotherCard";
	}
	
	
	private CustomImagePicker plugin;

	// Wire up the delegates
	void InitImagePlugins() {
		// Initialize
		plugin = GameObject.Find("_Gallery").GetComponent<CustomImagePicker>();
		plugin.Initialize();
		plugin.onSuccessfulPhoto += onSuccessfulPhoto;
		plugin.onCancel += OnCancel;
		plugin.onError += OnError;
		plugin.onWarning += OnWarning;
		plugin.onVerbose += OnDebug;
		plugin.onNull += OnNull;
	}

	IEnumerator loadImage(string file) {
		// A 1x1 placeholder, which LoadImageIntoTexture resizes to the loaded image.
		Texture2D tex = new Texture2D(1,1);
		Debug.Log("9999 loadImage 1");
		WWW www;
		if ( file.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || file.StartsWith("https:", StringComparison.OrdinalIgnoreCase) ) {
			www = new WWW(file);
		} else {
			www = new WWW("file://"+file);
		}
		if ( file.StartsWith("content:", StringComparison.OrdinalIgnoreCase) ) {
			// android
			Debug.Log( "9999 content");
		}

		yield return www;

		
		if ( string.IsNullOrEmpty(www.error) ) {
			www.LoadImageIntoTexture(tex);
			OnImageLoaded( tex );
		} else {
			Debug.Log("9999 "+www.error);
			plugin.ManualLoad( file );
		}
	}
	
	void OnError(string msg) {
		Debug.Log (msg);
		alowLoad = true;
	}
	void OnWarning(string msg) {
		Debug.Log (msg);
	}
	void OnDebug(string msg) {
		Debug.Log (msg);
	}
	void OnCancel(string msg) {
		Debug.Log ("User Cancelled");
		alowLoad = true;
	}
	void OnNull(string msg) {
		Debug.Log ("NULL");
		alowLoad = true;
	}
	
	void onSuccessfulPhoto(string path) {
		Debug.Log("9999 onSuccessfulPhoto "+path);
		StartCoroutine( loadImage(path) );
	}

	void OnImageLoaded( Texture2D tex ) {
		isImageLoaded = true;
		alowLoad = true;
	}

	void GetImage() {
			plugin.SetParameters(null,null,Screen.width,Screen.height,true,true,false);
		Debug.Log ("Android platform");
		plugin.StartImagePicker();
	}
	public void GetCameraImage()
	{
		if (alowLoad) {
			alowLoad = false;
			// Differs from the gallery call only in the sixth argument.
			plugin.SetParameters(null,null,Screen.width,Screen.height,true,true,true);
			plugin.StartImagePicker();
		}
	}
	public void GetGalleryImage()
	{
		if (alowLoad) {
			alowLoad = false;
			plugin.SetParameters(null,null,Screen.width,Screen.height,true,false,true);
			plugin.StartImagePicker();
		}
	}

	public string getFilePath()
    {
        // Names the file by local time to the second, so two saves within one second target the
        // same file.
        return string.Format("{0}/{1}.png", getDirPath(), DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
    }
	
    public string getDirPath()
    {
        string path;
        AndroidJavaClass environment = new AndroidJavaClass("android.os.Environment");
        path = environment.CallStatic<AndroidJavaObject>("getExternalStorageDirectory").Call<string>("getAbsolutePath");
        // Gives <storage root>/pictures/<dirName>, with dirName set in Start.
        return string.Format("{0}/{1}/{2}", path, "pictures", dirName);
    }
 
    public void saveImageToGallery(Texture2D screenShot)
    {
        byte[] bytes = screenShot.EncodeToPNG();
        string filePath = getFilePath();
        Directory.CreateDirectory(getDirPath());
        File.WriteAllBytes(filePath, bytes);
        Debug.Log(string.Format("screenshot sucsess: {0}", filePath));
        lastScreenshot = filePath;
    }

}
