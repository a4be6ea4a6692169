/*
 * Drives scene navigation and the in-level pause for the menu and level scenes, using static
 * fields that other scripts can read and that stay across scene loads. In the menu, Awake unlocks
 * level buttons from the saved progress and Start loads the sound and music settings. Update then
 * applies those settings every frame and passes each Escape press to NavigationMenu. In levels,
 * Awake finds the panels by name, and Pause toggles a frozen, darkened state that slides the side
 * panels out and the pause window in, then reverses it. Pause restores the panel positions it
 * recorded the last time it opened.
 */
using AMAnalytics = AnalyticsManager.AnalyticsManager;
using UnityEngine;
using AlraTec;

public class Navigation : MonoBehaviour 
{
	public enum MenuStates
	{
		OnMenu,
		OnLevels,
		OnOptions
	}
	
	public enum PanelStates
	{
		Open,
		Close
	}
	
	/// <summary>
	/// Static, so returning to "Menu" from a level keeps the last menu state, and Start reopens the
	/// level window when it was OnLevels.
	/// </summary>
	public static MenuStates State = MenuStates.OnMenu;
	public static PanelStates panelState;
	public static PanelStates smallPanelState;
	
	public  static float timeScaling;
	
	public GameObject pauseWindow;
	public GameObject TutorialWindow;
	
	public static int hardLevelInfo;
	
	private int[] LevelProgress;
	
	public GameObject LevelWindow;
	public GameObject BackWindow;
	
	public GameObject[] Levels;
	public GameObject[] LevelButtons;
	
	public static bool SoundEnabled;
	public static bool MusicEnabled;
	
	public GameObject SoundButton;
	public GameObject MusicButton;
	
	public Sprite[] MusicSprites;
	public Sprite[] SoundSprites;
	public Sprite[] PanelButtonImages;
	
	public AudioSource[] Sounds;
	public AudioSource[] Music;
	
	private int GameProgress;
	
	public static bool FirstLaunch;
	
	private UISprite PanelButton;
	
	private GameObject HelpArrow1;
	
	private GameObject InfoPanel;
	private GameObject Panel;
	private GameObject SmallPanel;
	
	/// <summary>
	/// Panel's x position, recorded when the pause opens and used to slide Panel back when it
	/// closes.
	/// </summary>
	private float panelX;
	
    public static bool isQuitting;
    public static Navigation Instance;
	void Awake ()
	{
        Instance = this;
        isQuitting = false;
		panelState = PanelStates.Open;
		smallPanelState = PanelStates.Open;
		
		if (Application.loadedLevelName == "Menu")
		{
			if(AMConfigsParser.AMBuildParamsInside.unlock)
			{
				GameProgress = 7;
			}
			else
			{
				GameProgress = PlayerPrefs.GetInt("GameProgress");
			}			
			
			// Opens entries 0 through GameProgress inclusive; for example, a saved progress of 2
			// opens indices 0, 1 and 2. The unlock flag forces 7, which opens eight entries.
			// Levels must hold at least GameProgress + 1 entries.
			for(int i = 0; i < GameProgress + 1; i ++)
			{
				// Only entries whose collider is still disabled are changed, so entries that are
				// already open are left as they are.
				if(!Levels[i].GetComponent<Collider>().enabled)
				{
					Debug.Log(Levels[i].name);
					
					Levels[i].GetComponent<BoxCollider>().enabled = true;
					Levels[i].GetComponent<UISprite>().spriteName = Levels[i].GetComponent<Menu>().OpenLevelImage.name;
					Levels[i].GetComponent<Menu>().LevelLabel.SetActive(true);
					
					Levels[i].GetComponent<UISprite>().color = Color.white;
				}	
			}	
		}
		else
		{
			// Level scenes must contain active objects with these names, because Update and Pause
			// use the results without a null check.
			PanelButton = GameObject.Find("PanelButton").GetComponent<UISprite>();
			
			HelpArrow1 = GameObject.Find("HelpArrow1");
			
			InfoPanel = GameObject.Find ("InfoPanel");
			Panel	  = GameObject.Find ("Panel");
			SmallPanel = GameObject.Find ("SmallInfoPanel");
		}		
	}
	
	void Start () 
	{
		timeScaling = 1;
		
		if(Application.loadedLevelName == "Menu")
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so 0 means never set and is treated
			// the same as 2 (on). Values 0 and 2 turn the setting on and save it as 2, 1 turns it
			// off, and any other value leaves the static flag unchanged.
			int MusicProperty = PlayerPrefs.GetInt("Music");
			int SoundProperty = PlayerPrefs.GetInt("Sound");
			
			if(MusicProperty == 0 || MusicProperty == 2)
			{
				MusicEnabled = true;
				
				MusicButton.GetComponent<UISprite>().spriteName = MusicSprites[0].name;
				PlayerPrefs.SetInt("Music",2);
			}
			else if(MusicProperty == 1)
			{
				MusicEnabled = false;

				MusicButton.GetComponent<UISprite>().spriteName = MusicSprites[1].name;
			}
			
			if(SoundProperty == 0 || SoundProperty == 2)
			{
				SoundEnabled = true;

				PlayerPrefs.SetInt("Sound", 2);
				SoundButton.GetComponent<UISprite>().spriteName = SoundSprites[0].name;
			}
			else if(SoundProperty == 1)
			{				
				SoundButton.GetComponent<UISprite>().spriteName = SoundSprites[1].name;

				SoundEnabled = false;
			}
			
			PlayerPrefs.Save();
			
			if(State == MenuStates.OnLevels)
			{
				LevelWindow.SetActive(true);
			}
			
		}
		
		// FirstLaunch is static and is set outside this class. Setting Time.timeScale to 0 freezes
		// gameplay while the tutorial window is shown.
		if(FirstLaunch && Application.loadedLevelName == "Level 1")
		{
			TutorialWindow.SetActive(true);
			Menu.tmpObject = LevelButtons;
			
			GameObject BlackScreen = TutorialWindow.transform.FindChild("BlackScreen").gameObject;
			
			BlackScreen.GetComponent<TweenColor>().ResetToBeginning();
            BlackScreen.GetComponent<TweenColor>().PlayForward();
			
			Time.timeScale = 0;
		}
	}
	
	void Update () 
	{
		// Escape is checked in every scene before the per-scene work below.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			NavigationMenu();
		}
		
		if(Application.loadedLevelName == "Menu")
		{
			MuteUnmute ();
		}
		else
		{
			// Keeps the panel button's sprite in step with panelState every frame. The help arrow
			// is shown only while the panel is closed.
			if(panelState == PanelStates.Open)	
			{
				PanelButton.spriteName = PanelButtonImages[0].name;
				
				HelpArrow1.SetActive(false);
			}
			else
			{
				PanelButton.spriteName = PanelButtonImages[1].name;
				HelpArrow1.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Called every frame in the menu, so a change to SoundEnabled or MusicEnabled takes effect on
	/// the next frame. Each source is muted exactly when its flag is false.
	/// </summary>
	void MuteUnmute ()
	{
		if(SoundEnabled)
		{
			foreach(AudioSource sound in Sounds)	
			{
				sound.mute = false;
			}
		}
		else if(!SoundEnabled)
		{
			foreach(AudioSource sound in Sounds)	
			{
				sound.mute = true;
			}
		}		

		if(MusicEnabled)
		{
			foreach(AudioSource music in Music)	
			{
				music.mute = false;
			}
		}
		else if(!MusicEnabled)
		{
			foreach(AudioSource music in Music)	
			{
				music.mute = true;
			}
		}
	}
	
	void NavigationMenu()
	{
		if (Application.loadedLevelName == "Menu")
		{		
			// Leaving Levels or Options hides that background, which is found by name.
			// GameObject.Find only finds active objects, so the background must still be active.
			if (State == MenuStates.OnLevels || State == MenuStates.OnOptions)
			{
				if (State == MenuStates.OnOptions)
				{
					GameObject.Find("OptionsBackground").SetActive(false);
					State = MenuStates.OnMenu;
				}
				else if (State == MenuStates.OnLevels)
				{										
					GameObject.Find("LevelsBackground").SetActive(false);
					State = MenuStates.OnMenu;
				}
					
				BackWindow.SetActive(true);
			}
			else
			{
				// On the main menu the app quits only when AlraTec.isShowExitPopup returns false.
				if(!AlraTec.AlraTec.isShowExitPopup())
				{
					Application.Quit();
				}
			}
		}
		else if(Application.loadedLevelName == "Tutorial")
		{
			Application.LoadLevel("Menu");
		}
		else if(Application.loadedLevelName == "Result")
		{
			Application.LoadLevel("Menu");
		}
		else if (GameVars.isOver)
		{
			Application.LoadLevel("Menu");
			Time.timeScale = 1;
			Menu.MenuChk = false;
		}
		else
		{
			Pause ();
		}
		
		// Logged for every Escape press, whichever branch ran above.
		AMAnalytics.EventManager.ButtonClick("Escape");
	}
	
	/// <summary>
	/// Toggles on GameVars.MenuCheck: when true it resumes, and when false it pauses. A resume
	/// restores the positions recorded by the last pause. If no pause has happened yet, panelX is
	/// still 0 and SmallPanelXCoord holds whatever was saved earlier, or 0.
	/// </summary>
	public void Pause ()
	{
		print(GameVars.MenuCheck);
		if(GameVars.MenuCheck)
		{
			Time.timeScale = 1;
			
			// BlackScreen is looked up under the UI camera on each call and must exist there.
			GameObject BlackScreen = UICamera.mainCamera.transform.FindChild("BlackScreen").gameObject;
			
			BlackScreen.SetActive(false);
			
			GameVars.MenuCheck = false;			
            GameVars.PauseCheck = false;
			
			TweenPosition.Begin(Panel, 0.37f, new Vector2(panelX, Panel.transform.localPosition.y));
			TweenPosition.Begin(SmallPanel, 0.37f, new Vector2(PlayerPrefs.GetFloat("SmallPanelXCoord"), SmallPanel.transform.localPosition.y));

			// Slides the pause window to x -2297, which is where it is moved on each resume.
			TweenPosition.Begin(pauseWindow, 0.37f, new Vector2(-2297, pauseWindow.transform.localPosition.y));
		}
		else if(!GameVars.MenuCheck)
		{
			GameObject BlackScreen = UICamera.mainCamera.transform.FindChild("BlackScreen").gameObject;
			
			BlackScreen.SetActive(true);
			
			BlackScreen.GetComponent<TweenColor>().ResetToBeginning();
			BlackScreen.GetComponent<TweenColor>().PlayForward();
			Time.timeScale = 0;
			
			GameVars.PauseCheck = true;
            GameVars.MenuCheck = true;

			// The current panel positions are recorded before the tweens below move them, so a
			// later resume can slide the panels back.
			PlayerPrefs.SetFloat("InfoPanelXCoord", InfoPanel.transform.localPosition.x);
			
			panelX = Panel.transform.localPosition.x;
			PlayerPrefs.SetFloat("SmallPanelXCoord", SmallPanel.transform.localPosition.x);

			// Both side panels slide to x 1322.2 over 0.37 seconds, and the pause window slides to
			// x 0.
			TweenPosition.Begin(Panel, 0.37f, new Vector2(1322.2f, Panel.transform.localPosition.y));
			TweenPosition.Begin(SmallPanel, 0.37f, new Vector2(1322.2f, SmallPanel.transform.localPosition.y));
			
			TweenPosition.Begin(pauseWindow, 0.37f, new Vector2(0, pauseWindow.transform.localPosition.y));
		}
	}

    /// <summary>
    /// isQuitting is reset to false in each Awake, so it is true only once the application has
    /// started quitting.
    /// </summary>
    void OnApplicationQuit()
    {
        isQuitting = true;
    }
}
