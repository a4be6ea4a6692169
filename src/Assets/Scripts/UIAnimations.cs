using UnityEngine;

public class UIAnimations : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {

	}

	public void PauseAnimation(){

		// MenuCheck makes this run once until something clears it; timeScale 0 freezes scaled
		// time.
		if(!GameVars.MenuCheck)
        {
			Time.timeScale = 0f;
			GameVars.PauseCheck = true;
			GameVars.MenuCheck = true;

		}
	}
}
