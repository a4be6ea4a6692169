/*
 * Fills the scene's UILabel fields with text from the static Words members when the scene starts.
 * Start checks the loaded scene name: the "Menu" scene gets the menu and shop labels, and any
 * other scene gets the tutorial, level, wave and shop labels. So each scene's copy of this
 * component needs only the labels for its own branch to be assigned.
 */
using UnityEngine;
using AlraTec;
using System.Text.RegularExpressions;

public class MyWords : MonoBehaviour
{
	//main menu
	public UILabel SelectLevel;
	public UILabel Options;

	//level
	public UILabel Tutorial;
	public UILabel TutorialStep1;
	public UILabel TutorialStep2;
	public UILabel TutorialStep3;
	public UILabel TutorialPage1;
	public UILabel TutorialPage1_2;
	public UILabel TutorialPage2_1;
	public UILabel TutorialPage2_2;
	public UILabel TutorialPage2_3;
	public UILabel TutorialPage2_4;
	public UILabel TutorialPage3_1;
	public UILabel TutorialPage3_2;
	public UILabel TutorialPage3_3;

	public UILabel NextWave;
	public UILabel BaseLife;
	public UILabel Money;
	public UILabel TowerSpot;
	public UILabel TimeControl;
	public UILabel EnemiesCount;	
	public UILabel Lose;
	public UILabel Win;
	public UILabel Pause;
	public UILabel TimeSpeed;	
	public UILabel LevelNextWave;
	public UILabel Wave;
	public UILabel LastWave;
	public UILabel Infinite;

	public UILabel Attack;
	public UILabel Distance;
	public UILabel Ammo;
	public UILabel Level;
	
	//shop
	public UILabel BonusShopLabel;
	public UILabel BonusShopDescLabel;
	public UILabel BombDesclabel;
	public UILabel IceDescLabel;
	public UILabel AuraDescLabel;
	
	public UILabel[] PurchaseTextLabel;	
	public UILabel ResetTextLabel;
	
	public bool MULTI;
	
	/// <summary>
	/// Static, so a value set here is shared by every instance and stays across scene loads.
	/// </summary>
	public static SystemLanguage language;
	public SystemLanguage localization = SystemLanguage.English;
	
	public static void SetLocal (SystemLanguage language) {
	
		if (language == SystemLanguage.Chinese) {}
		else if (language == SystemLanguage.Korean) {}
		else if (language == SystemLanguage.Japanese) {}
		else if (language == SystemLanguage.Russian) {}
		else if (language == SystemLanguage.German) {}
		else if (language == SystemLanguage.French) {}
		else if (language == SystemLanguage.Spanish) {}
		else if (language == SystemLanguage.Italian) {}
		else if (language == SystemLanguage.Portuguese) {}
	}
	void Awake () {
				 
	}
	/// <summary>
	/// Runs once per scene, so the labels take whatever Words holds at that moment. The branch is
	/// picked only by the scene name "Menu", and every other scene takes the level branch.
	/// </summary>
	void Start () {
		
		if (Application.loadedLevelName == "Menu") {
			SelectLevel.text = Words.MenuSelectLevelText;
			Options.text     = Words.MenuOptionsText;
			
			BonusShopLabel.text = Words.BonusShop;
			BonusShopDescLabel.text = Words.BonusShopDesc;
			
			BombDesclabel.text = Words.BombDesc;
			IceDescLabel.text  = Words.IceDesc;
			AuraDescLabel.text = Words.AuraDesc;
			
			// The same purchase text goes to every label in the array. An empty array just skips
			// this step.
			foreach(UILabel purchaseText in PurchaseTextLabel)
				purchaseText.text = Words.PurchaseText;
			
		}	
		else {
			Tutorial.text      = Words.TutorialText;
			TutorialStep1.text = Words.TutorialStep1Text;
			TutorialStep2.text = Words.TutorialStep2Text;
			TutorialStep3.text = Words.TutorialStep3Text;
			
			TutorialPage1.text   = Words.TutorialPage1Text1;
			TutorialPage1_2.text = Words.TutorialPage1Text2;
			
			TutorialPage2_1.text = Words.TutorialPage2Text1;
			TutorialPage2_2.text = Words.TutorialPage2Text2;
			TutorialPage2_3.text = Words.TutorialPage2Text3;
			TutorialPage2_4.text = Words.TutorialPage2Text4;
			
			TutorialPage3_1.text = Words.TutorialPage3Text1;
			TutorialPage3_2.text = Words.TutorialPage3Text2;
			TutorialPage3_3.text = Words.TutorialPage3Text3;
			
			EnemiesCount.text = Words.LevelEnemiesCountText;	
			Lose.text         = Words.LevelLoseText;
			Win.text          = Words.LevelWinText;
			Pause.text        = Words.LevelPauseText;
			TimeSpeed.text    = Words.LevelTimeSpeedText;	
			LevelNextWave.text= Words.LevelNextWaveText;
			Wave.text         = Words.LevelWaveText;
			LastWave.text     = Words.LevelLastWaveText;	
			
			// Appends the first run of digits in the scene name to LevelText. For example, a scene
			// named "Level 12" shows LevelText followed by "12", and a scene named "Level 3" shows
			// it followed by "3".
			Level.text        = Words.LevelText+Regex.Match (Application.loadedLevelName, @"\d+").Value;
			
			BonusShopLabel.text = Words.BonusShop;
			BonusShopDescLabel.text = Words.BonusShopDesc;
			
			BombDesclabel.text = Words.BombDesc;
			IceDescLabel.text = Words.IceDesc;
			AuraDescLabel.text = Words.AuraDesc;
			
			foreach(UILabel purchaseText in PurchaseTextLabel)
				purchaseText.text = Words.PurchaseText;
			
			ResetTextLabel.text = Words.ResetText;
			// HardLevel replaces the level number set above with its own fixed text, and it also
			// fills the wave label.
			if(Application.loadedLevelName == "HardLevel"){
				// A Unity object tests false when it is null or destroyed, so the label is looked
				// up by name only when the inspector left it empty. GameObject.Find returns only
				// active objects, so "WaveText" must be active at this point.
				if(!Infinite)
					Infinite = GameObject.Find("WaveText").GetComponent<UILabel>();
				Infinite.text = Words.HardLevelWaveText;
				Level.text    = Words.HardLevelText;
			}
		}
	}	
	
}
