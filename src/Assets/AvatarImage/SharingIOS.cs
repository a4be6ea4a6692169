/*
 * Exposes static share calls that forward to a Diffusion component found on _Diffusion. Start must
 * run first to set the shared field, and each call catches and logs any exception.
 */
using UnityEngine;

public class SharingIOS : MonoBehaviour {
	static Diffusion diff;
	void Start () {
		diff = GameObject.Find ("_Diffusion").GetComponent < Diffusion> ();
	}
	
	public static void Share(string message, string url, string file) {
		try{
			diff.Share(message, url, file);
		}
		catch{
		     print ("diff.share failed");
		}
		
	}

	public static void ShareFace(string message, string url, string file) {
		try{
			print("diff.shareFace");
			diff.PostToFacebook(message, url, file);
		}
		catch{
		     print ("diff.shareFace failed");
		}
		
	}	

	void OnCompleted(DiffusionPlatform platform) {
		print ("sharing OnCompleted");
    }

    void OnCancelled() {
    	print ("sharing OnCancelled");
    }
}
