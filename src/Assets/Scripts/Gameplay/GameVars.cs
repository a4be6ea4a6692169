/*
 * Runs one level's match state. Awake picks a random music track, builds the ambient source,
 * applies the per-scene starting money and wave delay, and hands the waypoint chains to EnemyAI.
 * Start then zeroes the static counters and flags, which persist across scene loads. Other scripts
 * read and write the static fields (money, life, wave counts, enemy and turret lists). Update
 * mirrors those fields into the HUD, drives the wave countdown and help arrows, and ends the match
 * once on loss or victory, saving crystals and progress to PlayerPrefs.
 */
using AMAnalytics = AnalyticsManager.AnalyticsManager;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class GameVars : MonoBehaviour {
	public int lev;

    public GameObject[] Towers;

    public GameObject[] Path;

    public GameObject[] Path2;

    public GameObject[] FlyPath;

	public GameObject[] Stars;

	public GameObject[] disableObjects;

    public static float PlayerMoney = 200f;

    public static float BaseLife = 100f;

    public static float waveCooldown = 90f;

    /// <summary>
    /// Reset to zero in Start; Update compares waveNumber against 10 to detect the final wave of a
    /// normal level.
    /// </summary>
    public static int waveNumber, EnemyCount, TurretCount, passedEnemies, killedEnemies, hardLevelWavesCount;

	/// <summary>
	/// Seconds until the next wave; LevelSettings sets it and Update counts it down.
	/// </summary>
	public static float waveDelayTimer;

    public static bool MenuCheck, PauseCheck, isOver, lose, ErrorText, upgradeCheck, isTowerPlaced;

    public static List<GameObject> TurretsList;

    public static List<GameObject> EnemyList;

    public static List<GameObject> Places;

    public static GameObject CurrentTower, CurrentPlace, CoinPrefab;

    public static GameObject[] ArrayOfTowers, ArrayOfButtons, SpawnPoints;

    public static MouseStates mouseState = MouseStates.Default;

    public GameObject NextWaveButton;

    public GameObject NextWaveHelpArrow;

    public GameObject PanelHelpArrow;

    Collider NextWaveButtonCollider;

    UISprite NextWaveButtonSprite;



    public enum MouseStates {
        Default,
        Placing
    }

    public GameObject Coin;

    public AudioClip[] Music;

    public AudioClip AmbientClip, ErrorSound;

    public AudioSource ambient;

    public UILabel LifeText, MoneyText, WaveText, WaveNumberText, EnemiesNumText, SpeedText, LevelText, VictoryCrystalLabel;

    public Sprite[] BaseSprites;

    public static Sprite[] StaticBaseSprites;

	/// <summary>
	/// Once-only guards: cnt stops the lose and victory blocks from repeating every frame, and
	/// startCnt makes the Next Wave button unlock a single time.
	/// </summary>
	int cnt, startCnt;

    /// <summary>
    /// LevelSettings and FindPath run here, before any Start, so EnemyAI's paths and the starting
    /// money are in place early; the lists are reassigned fresh for each scene.
    /// </summary>
    void Awake() {
        if(GetComponent<AudioSource>() != null)
            GetComponent<AudioSource>().clip = Music[Random.Range(0, Music.Length)];

        GetComponent<AudioSource>().Play();

        CreateAmbientSound();

        LevelSettings();

        FindPath();

        TurretsList = new List<GameObject>();

        EnemyList = new List<GameObject>();

        Places = new List<GameObject>();

        // Every object tagged towerplace in the loaded scene is collected into Places.
        Places.AddRange(GameObject.FindGameObjectsWithTag("towerplace"));

        ArrayOfTowers = Towers;

        CoinPrefab = Coin;

        LevelText.text = Words.LevelText + lev;

		if(Application.loadedLevelName == "HardLevel")
			LevelText.text = Words.HardLevelText;

        TurretMenu.ErrorSound = ErrorSound;

        MuteCheck();

        NextWaveButtonCollider = NextWaveButton.GetComponent<Collider>();
        NextWaveButtonSprite = NextWaveButton.GetComponent<UISprite>();
        // The Next Wave button stays unclickable until the first tower is placed; Update enables
        // it.
        NextWaveButtonCollider.enabled = false;

    }
	void Start(){
        print("InAppScript.CrystallsCount " + InAppScript.CrystallsCount);
        // Static fields keep the previous scene's values after a reload, so every counter is
        // zeroed here, along with the flags, BaseLife and waveCooldown below.
        cnt = startCnt = hardLevelWavesCount = waveNumber = killedEnemies = passedEnemies = TurretCount = EnemyCount = 0;

        StaticBaseSprites = BaseSprites;

        isTowerPlaced = upgradeCheck = ErrorText = MenuCheck = lose = isOver = PauseCheck = false;

        BaseLife = 100;
		waveCooldown = 90;

        ambient.Play();

        // Time.timeScale persists across scene loads, so it is set back to 1 here.
        Time.timeScale = 1;

	}

    void FindPath() {

        // When a path's scene object is missing, CreatePath returns its argument unchanged, so the
        // inspector-assigned array is kept.
        Path = CreatePath("spawn1Way", Path);
        Path2 = CreatePath("spawn2Way", Path2);
        FlyPath = CreatePath("flyingWay", FlyPath);

        EnemyAI.CommonPath = Path;
		EnemyAI.CommonPath2 = Path2;
        EnemyAI.FlyPath = FlyPath;

    }

    /// <summary>
    /// Collects the direct children of the named scene object as waypoints and orders them by the
    /// number in their names.
    /// </summary>
    GameObject[] CreatePath(string pathName, GameObject[] path) {
        GameObject obj = GameObject.Find(pathName);

        if (obj != null) {
            path = new GameObject[obj.transform.childCount];

            for (int i = 0; i < obj.transform.childCount; i++) {
                path[i] = obj.transform.GetChild(i).gameObject;
            }

			SortByName (path);

        }
        else {
            Debug.Log("Can't find this path: " + pathName);
        }

		return path;
    }

	/// <summary>
	/// Sorts in place: for each i, the first run of digits in arr[i]'s name is parsed once, then
	/// arr[i] is swapped with each earlier entry whose number is larger. Example: names w3, w1, w2
	/// end as w1, w2, w3. A name with no digits makes int.Parse receive an empty string and throw.
	/// </summary>
	void SortByName(GameObject[] arr){
		int valueA, valueB;
		for(int i = 0; i < arr.Length; i++){
			valueA = int.Parse (Regex.Match(arr[i].name, @"\d+").Value);

			for(int j = 0; j < i; j++){
				valueB = int.Parse (Regex.Match(arr[j].name, @"\d+").Value);
				if(valueA < valueB){
					var tempVar = arr[i];
					arr[i] = arr[j];
					arr[j] = tempVar;
				}

			}
		}
	}

    /// <summary>
    /// Scene names not listed here keep whatever PlayerMoney and waveDelayTimer already hold.
    /// </summary>
    void LevelSettings() {

        if (Application.loadedLevelName == "Level 1") {
            GameVars.PlayerMoney = 200;
            GameVars.waveDelayTimer = 10;
        }
        else if (Application.loadedLevelName == "Level 2") {
            GameVars.PlayerMoney = 400;
            GameVars.waveDelayTimer = 10;
        }
        else if (Application.loadedLevelName == "Level 3") {
            GameVars.PlayerMoney = 800;
            GameVars.waveDelayTimer = 20;
        }
        else if (Application.loadedLevelName == "Level 4") {
            GameVars.PlayerMoney = 500;
            GameVars.waveDelayTimer = 10;
        }
        else if (Application.loadedLevelName == "Level 5") {
            GameVars.PlayerMoney = 500;
            GameVars.waveDelayTimer = 10;
        }
        else if (Application.loadedLevelName == "Level 6") {
            GameVars.PlayerMoney = 500;
            GameVars.waveDelayTimer = 10;
        }
        else if (Application.loadedLevelName == "Level 7") {
            GameVars.PlayerMoney = 1000;
            GameVars.waveDelayTimer = 25;
        }
        else if (Application.loadedLevelName == "HardLevel") {
            GameVars.PlayerMoney = 5000;
            GameVars.waveDelayTimer = 25;
        }
    }

    /// <summary>
    /// The ambient loop lives on a child object so its mute state can differ from the music
    /// AudioSource on this object; Start plays it.
    /// </summary>
    void CreateAmbientSound() {
        GameObject amb = NGUITools.AddChild(this.gameObject);

        ambient = amb.AddComponent<AudioSource>();
        ambient.playOnAwake = true;
        ambient.loop = true;
        ambient.volume = 0.5f;

        if (Navigation.SoundEnabled) {
            ambient.mute = false;
        }
        else if (!Navigation.SoundEnabled) {
            ambient.mute = true;
        }

        ambient.clip = AmbientClip;
    }

    /// <summary>
    /// Called every frame while the match runs, so toggling music or sound in Navigation takes
    /// effect at once; ambient is also silenced while paused.
    /// </summary>
    void MuteCheck() {

        if (Navigation.MusicEnabled) {
            if (GetComponent<AudioSource>() != null)
                GetComponent<AudioSource>().mute = false;
        }
        else if (!Navigation.MusicEnabled) {
            if (GetComponent<AudioSource>() != null)
                GetComponent<AudioSource>().mute = true;
        }

        if (Navigation.SoundEnabled && !GameVars.PauseCheck) {
            if (ambient != null)
                ambient.mute = false;
        }
        else if (!Navigation.SoundEnabled || GameVars.PauseCheck) {
            if (ambient != null) 
				ambient.mute = true;
        }
    }
	
	void Update () {
        if (!isOver) {
            MuteCheck();
        }

        #region Main UI changes
        // F0 rounds money to a whole number for display, e.g. 212.6 shows as 213.
        MoneyText.text = PlayerMoney.ToString("F0");

        LifeText.text = BaseLife.ToString() + "%";

        SpeedText.text = Words.LevelTimeSpeedText + Navigation.timeScaling;

        WaveNumberText.text = Words.LevelWaveText + waveNumber.ToString() + "/10";

        EnemiesNumText.text = Words.LevelEnemiesCountText + EnemyCount.ToString();
		
		if (Application.loadedLevelName == "HardLevel") {
			WaveText.text = Words.LevelNextWaveText + waveDelayTimer.ToString ("F1");
			WaveNumberText.text = Words.HardLevelWaveText;
		} else {
			if (waveNumber == 10) {
				WaveText.text = Words.LevelLastWaveText;
			} else if (waveNumber == 0) {
				WaveText.text = Words.FirstWaveText;
			} else {
				WaveText.text = Words.LevelNextWaveText + waveDelayTimer.ToString ("F1");
			}

			// Victory needs the tenth wave reached and every enemy gone; this check is skipped on
			// HardLevel.
			if (waveNumber == 10 && EnemyList.Count == 0) {
				isOver = true;
			}
		}
        if(GetComponent<Navigation>().TutorialWindow.activeInHierarchy) {
            PanelHelpArrow.SetActive(false);
        }
        else if(!isTowerPlaced){
            PanelHelpArrow.SetActive(true);
        }

        // Runs once, on the first frame after isTowerPlaced turns true: it hides the panel arrow,
        // then unlocks the Next Wave button and turns it white.
        if (isTowerPlaced == true && startCnt < 1) {
            PanelHelpArrow.SetActive(false);
            NextWaveButtonCollider.enabled = true;

            if(NextWaveButtonSprite.color != Color.white)
                NextWaveButtonSprite.color = Color.white;

            startCnt++;
        }

        

        // Points at Next Wave only when the field is clear and neither the tower-panel arrow nor
        // the tutorial is showing.
        if (EnemyList.Count == 0 && !PanelHelpArrow.activeInHierarchy && !GetComponent<Navigation>().TutorialWindow.activeInHierarchy) {
            NextWaveHelpArrow.SetActive(true);
        }
        else {
            NextWaveHelpArrow.SetActive(false);
        }

        // The countdown scales with Navigation.timeScaling and holds while paused. In normal
        // levels it stays frozen while waveNumber is 0; HardLevel counts from the start.
        if (waveDelayTimer > 0 && !PauseCheck) {
			if(waveNumber != 0 || Application.loadedLevelName == "HardLevel")
				waveDelayTimer -= Time.deltaTime * Navigation.timeScaling;
        }

        if (BaseLife <= 0) {
            isOver = true;
            lose = true;
        }
        #endregion

        #region Lose
        if (isOver && lose) {

			// Update keeps running after the loss, so cnt makes this block act only on its first
			// frame.
			if(cnt >= 1) return;

			LifeText.text = 0 + "%";
			Navigation.timeScaling = 1;
			gameObject.GetComponent<AudioSource>().mute = true;
			ambient.Stop();

			GameObject go = UICamera.mainCamera.transform.FindChild("LoseWindow").gameObject;
			go.SetActive(true);

            if (Application.loadedLevelName == "HardLevel") {
                // If no PassedWaves object exists, the GetComponent call throws and the catch
                // creates the label under the lose window, one depth above its texture.
                try {
                    GameObject.Find("PassedWaves").GetComponent<UILabel>().text = "Waves passed: " + hardLevelWavesCount;
                }
                catch {
                    GameObject obj = new GameObject("PassedWaves");
                    obj.transform.parent = go.transform;

                    UILabel lab = obj.AddComponent<UILabel>();
                    lab.text = "Waves passed: " + hardLevelWavesCount;
                    lab.ambigiousFont = LifeText.ambigiousFont;
                    lab.fontSize = 67;

                    obj.transform.localPosition = go.transform.localPosition;

                    lab.depth = go.GetComponent<UITexture>().depth + 1;

                }
            }

            // Moves the window 1000 units up, then tweens it back to its original spot over 0.3 s
            // so it slides in.
            Vector3 pos = go.transform.localPosition;

            pos.y += 1000;

            go.transform.localPosition = pos;

            pos.y -= 1000;

            TweenPosition.Begin(go, 0.3f, pos);

			if(Navigation.MusicEnabled)
				go.GetComponent<AudioSource>().Play();

            if (Application.loadedLevelName == "HardLevel") {
                Navigation.hardLevelInfo = hardLevelWavesCount;
                AMAnalytics.EventManager.LevelLose(Application.loadedLevelName, "Survival");
            }
            else {
                AMAnalytics.EventManager.LevelLose(Application.loadedLevelName, "Normal");
            }


			foreach(GameObject disableObject in disableObjects){
				disableObject.SetActive(false);
			}

			cnt++;
		} 
        #endregion

        #region Win
        else if(isOver){
			OnVictory ();
        }
        #endregion
    }

    /// <summary>
    /// Rewards by remaining life. At 100 every star stays and 100 gems are added; at 60 to 99 the
    /// third star is removed for 50 gems; below 60 two stars are removed for 25. The gemS total is
    /// mirrored into InAppScript.CrystallsCount.
    /// </summary>
    void OnVictory() {
		if(cnt >= 1) return;

        Time.timeScale = 1;

		// Example: BaseLife 75 takes this branch, so Stars[2] is destroyed and gemS grows by 50.
		if (BaseLife < 100 && BaseLife >= 60) {
			Destroy (Stars [2]);
			PlayerPrefs.SetInt ("gemS", PlayerPrefs.GetInt ("gemS") + 50);
			InAppScript.CrystallsCount = PlayerPrefs.GetInt ("gemS");
		} else if (BaseLife < 60) {
			Destroy (Stars [2]);
			Destroy (Stars [1]);
			PlayerPrefs.SetInt ("gemS", PlayerPrefs.GetInt ("gemS") + 25);
			InAppScript.CrystallsCount = PlayerPrefs.GetInt ("gemS");
		} else {
			PlayerPrefs.SetInt ("gemS", PlayerPrefs.GetInt ("gemS") + 100);
			InAppScript.CrystallsCount = PlayerPrefs.GetInt ("gemS");
		}

        gameObject.GetComponent<AudioSource>().mute = true;
        ambient.Stop();

        GameObject go = UICamera.mainCamera.transform.FindChild("VictoryWindow").gameObject;
        go.SetActive(true);

        go.GetComponent<UITexture>().height = Screen.currentResolution.height;
        go.GetComponent<UITexture>().width = Screen.currentResolution.width;
        go.GetComponent<UITexture>().ResetAnchors();

        VictoryCrystalLabel.text = "" + PlayerPrefs.GetInt("gemS");

        TweenPosition.Begin(go, 0.8f, new Vector2(0.00006103516f, 0));
		if(Navigation.MusicEnabled)
			go.GetComponent<AudioSource>().Play();

        foreach (GameObject star in Stars) {
            star.GetComponent<Animator>().SetTrigger("Move");
        }

		foreach(GameObject disableObject in disableObjects){
			disableObject.SetActive(false);
		}
	
        // Records progress from the first digit in the scene name, e.g. Level 7 gives 7; Mathf.Max
        // keeps a higher value already saved, so replaying an earlier level never lowers it.
        if(Application.loadedLevelName != "HardLevel") {
            PlayerPrefs.SetInt("GameProgress", Mathf.Max(PlayerPrefs.GetInt("GameProgress"), int.Parse(Regex.Match(Application.loadedLevelName, @"\d").Value)));
            InAppScript.SaveSettings();
        }

		cnt++;

        AMAnalytics.EventManager.LevelWin(Application.loadedLevelName, "Normal");

    }

    /// <summary>
    /// Saves inventory and crystals when the app closes mid-level.
    /// </summary>
    public void OnApplicationQuit() {
        InAppScript.SaveSettings();
    }
}
