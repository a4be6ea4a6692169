/*
 * KeyForExit quits the application unless AlraTec.isShowExitPopup returns true.
 */
using UnityEngine;
using AlraTec;

public class ExitWithPopup : MonoBehaviour {

	bool _isExitPopupShow = false;
	public KeyCode KeyForExit = KeyCode.Escape;
	
	void Update () {
		if(Input.GetKeyDown(KeyForExit)){
			if (AlraTec.AlraTec.isShowExitPopup ()) {
				return;
			}
			Application.Quit();
		}
	}
} 
