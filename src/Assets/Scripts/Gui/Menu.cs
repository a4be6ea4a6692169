/*
 * Drives the in-game and main-menu GUI buttons. One Menu component sits on each button, and
 * OnClick branches on the GameObject's name (or tag) to pause, load scenes, toggle sound, open the
 * shop or tutorial, slide panels, or use and buy the ice, aura and bomb bonuses. Bonus buttons
 * share counts and save them through InAppScript. After use, a button is disabled and Update
 * drives a 30-second refill through ShowCooldown until the collider is re-enabled. The bomb is
 * split across two scripts: clicking here only arms targeting via the static IsBombActive, and the
 * stock is decremented in Update once MoveMap reports the throw through MoveMap.isBombUsed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using AMAnalytics = AnalyticsManager.AnalyticsManager;
using UnityEngine;

public class Menu : MonoBehaviour {
    /// <summary>
    /// Seconds a used bonus button stays disabled; elapsed time divided by this gives the reload
    /// fill, e.g. 15 s gives 0.5.
    /// </summary>
    private const float CooldownTime = 30.0f;
    /// <summary>
    /// Epsilon for float comparisons of fillAmount and Time.timeScale, which are never tested for
    /// exact equality.
    /// </summary>
    private const float Tolerance = 0.001f;

    /// <summary>
    /// Indexed by the first digit of the current scene name when "Next" is pressed, so entry i is
    /// the scene that follows "Level i".
    /// </summary>
    public static string[] LevelNames = {
        "Level 1", "Level 2", "Level 3", "Level 4",
        "Level 5", "Level 6", "Level 7",       "HardLevel"
    };

    public AudioClip[] Taps;
    public AudioSource SoundSource;
    public GameObject Panel1;
    public GameObject HelpArrow;
    public GameObject pauseWindow, LevelsWindow, OptionsWindow, BackWindow;
    public GameObject ShopWindow;
    public GameObject[] LevelButtons;
    public GameObject LevelLabel;
    public GameObject TutorialWindow;
    public GameObject[] TutorialPages;
    public GameObject[] PowerUpButtons;
    public GameObject BonusSoundGameObject;
    public Sprite[] MusicSoundButtons;
    public Sprite OpenLevelImage;
    public UILabel SoundText;
    public UISprite ReloadImage;
    public GameObject BombRadius;

    /// <summary>
    /// Added to Navigation.timeScaling on each Fast or Slow click; its sign and size come from the
    /// inspector.
    /// </summary>
    public float timeOffset;
    public static bool MenuChk;
    /// <summary>
    /// Shared with MoveMap: true while the bomb radius is shown and the next click on the
    /// background will throw the bomb.
    /// </summary>
    public static bool IsBombActive;
    /// <summary>
    /// Set to the window opened by Play or Options.
    /// </summary>
    public static GameObject curWindow;
    public static GameObject[] tmpObject;


    /// <summary>
    /// Seconds elapsed in the current cooldown; reset to 0 when a cooldown starts or ends.
    /// </summary>
    private float _buttonCooldown;
    private bool _isOnCooldown;
    /// <summary>
    /// Panel position saved just before a slide-out, so the matching slide-in can return to it.
    /// </summary>
    private Vector3 panelPosition;

    /// <summary>
    /// Every Menu instance resets the static bomb flag, so a scene load never starts with bomb
    /// targeting armed.
    /// </summary>
    private void Start() {
        _isOnCooldown = false;
        IsBombActive = false;
        SoundSource = gameObject.GetComponent<AudioSource>();
        if (SoundSource != null) {
            // Keeps click taps quieter than full volume.
            SoundSource.volume = 0.3f;
        }

        // Makes each button's initial look match the saved state: sprite 0 means enabled and
        // sprite 1 disabled, and bonus buttons show their current stock.
        switch (gameObject.name) {
            case "Sound":
                if (Navigation.SoundEnabled) {
                    gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[0].name;
                }
                else if (!Navigation.SoundEnabled) {
                    gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[1].name;
                }
                break;
            case "Music":
                if (Navigation.MusicEnabled) {
                    gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[0].name;
                }
                else if (!Navigation.MusicEnabled) {
                    gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[1].name;
                }
                break;
            case "BonusAura":
                GameObject.Find("BonusAura/Count").GetComponent<UILabel>().text =
                    InAppScript.AurasCount.ToString();
                break;
            case "BonusIce":
                GameObject.Find("BonusIce/Count").GetComponent<UILabel>().text =
                    InAppScript.FreezesCount.ToString();
                break;
            case "BonusBomb":
                GameObject.Find("BonusBomb/Count").GetComponent<UILabel>().text =
                    InAppScript.BombsCount.ToString();
                break;
        }
    }

    /// <summary>
    /// Runs on every button each frame: keeps this button's click source muted to match the sound
    /// setting, finishes bomb consumption, and advances any running cooldown.
    /// </summary>
    private void Update() {
        if (Navigation.SoundEnabled) {
            if (GetComponent<AudioSource>() != null) {
                GetComponent<AudioSource>().mute = false;
            }
        }
        else if (!Navigation.SoundEnabled) {
            if (GetComponent<AudioSource>() != null) {
                GetComponent<AudioSource>().mute = true;
            }
        }

        // Only the BonusBomb instance reacts, and it clears the shared flag at once, so one throw
        // decrements the stock exactly once.
        if (MoveMap.isBombUsed && gameObject.name == "BonusBomb") {
            MoveMap.isBombUsed = false;
            InAppScript.BombsCount--;
            GameObject.Find("BonusBomb/Count").GetComponent<UILabel>().text = InAppScript.BombsCount.ToString();
            InAppScript.SaveSettings();
            TurnOffBonusButton();
        }
        // Buttons that are not cooling down skip the refill step.
        if (!_isOnCooldown) {
            return;
        }
        _buttonCooldown += Time.deltaTime;
        _buttonCooldown = ShowCooldown(_buttonCooldown);
    }

    /// <summary>
    /// Starts a cooldown: the collider is disabled so NGUI stops delivering clicks, and the reload
    /// overlay restarts from empty.
    /// </summary>
    private void TurnOffBonusButton() {
        _isOnCooldown = true;
        ReloadImage.fillAmount = 0;
        _buttonCooldown = 0;
        gameObject.GetComponent<Collider>().enabled = false;
    }

    /// <summary>
    /// Updates the overlay to time / CooldownTime and returns the elapsed time to keep counting.
    /// When the fill reads 1 within Tolerance (about 30 s), it re-enables the button and returns 0.
    /// </summary>
    private float ShowCooldown(float time) {
        ReloadImage.fillAmount = time / CooldownTime;
        if (Math.Abs(ReloadImage.fillAmount - 1) > Tolerance) {
            return time;
        }
        _isOnCooldown = false;
        gameObject.GetComponent<Collider>().enabled = true;
        gameObject.GetComponent<UISprite>().color = Color.white;
        ReloadImage.fillAmount = 0;
        time = 0;
        return time;
    }


    /// <summary>
    /// Persists both audio toggles as 1 when disabled and 2 when enabled.
    /// </summary>
    private void MuteCheck() {
        PlayerPrefs.SetInt("Music", !Navigation.MusicEnabled ? 1 : 2);
        PlayerPrefs.SetInt("Sound", !Navigation.SoundEnabled ? 1 : 2);
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Plays one of the Taps clips chosen at random; Random.Range with ints excludes the upper
    /// bound, so the index stays within Taps.
    /// </summary>
    private void ClickSound() {
        var randomSound = UnityEngine.Random.Range(0, Taps.Length);
        if (SoundSource) {
            SoundSource.clip = Taps[randomSound];
            SoundSource.Play();
        }
    }

    /// <summary>
    /// Single click handler for every button type; the branch is picked by the GameObject's name.
    /// The ButtonClick analytics event at the end is sent for every click, whichever branch ran.
    /// </summary>
    private void OnClick() {
        if (GetComponent<AudioSource>() != null) {
            ClickSound();
        }
        switch (gameObject.name) {
            case "Pause":
                print("pause");
                // Pause and Resume both call the same Navigation.Pause, which is expected to
                // toggle the pause state.
                GameObject.Find("_GM").GetComponent<Navigation>().Pause();
                break;
            case "Resume":
                GameObject.Find("_GM").GetComponent<Navigation>().Pause();
                break;
            case "Menu":
                Application.LoadLevel("Menu");
                // Restores normal time, since the scene may be left while paused.
                Time.timeScale = 1;
                PlayerPrefs.SetFloat("Player Money", GameVars.PlayerMoney);
                PlayerPrefs.Save();
                break;
            case "Restart":
                Application.LoadLevel(Application.loadedLevelName);
                break;
            // Each bonus is used only when stock is above zero. The button goes on cooldown, the
            // count is decremented, displayed and saved, and then the effect coroutine starts.
            case "BonusIce":
                if (InAppScript.FreezesCount > 0) {
                    AMAnalytics.EventManager.LootConsume("Ice", 1, "Freeze all enemies");
                    TurnOffBonusButton();
                    InAppScript.FreezesCount--;
                    GameObject.Find("BonusIce/Count").GetComponent<UILabel>().text = InAppScript.FreezesCount.ToString();
                    InAppScript.SaveSettings();
                    // Enemies stay frozen for 3 seconds.
                    StartCoroutine(FreezeAllEnemies(3.0f));
                }
                break;
            case "BonusAura":
                if (InAppScript.AurasCount > 0) {
                    AMAnalytics.EventManager.LootConsume("Bonus Damage", 1, "Give bonus damage to all towers");
                    TurnOffBonusButton();
                    InAppScript.AurasCount--;
                    GameObject.Find("BonusAura/Count").GetComponent<UILabel>().text = InAppScript.AurasCount.ToString();
                    InAppScript.SaveSettings();
                    // Tower buffs last 10 seconds.
                    StartCoroutine(BonusAuraOnTowers(10.0f));
                }
                break;
            // Does not consume a bomb. It toggles the targeting radius, centred on the UI camera,
            // and MoveMap performs the throw while IsBombActive is set.
            case "BonusBomb":
                if (InAppScript.BombsCount > 0) {
                    GameObject.Find("BonusBomb/Count").GetComponent<UILabel>().text = InAppScript.BombsCount.ToString();
                    if (!BombRadius.activeInHierarchy) {
                        BombRadius.SetActive(true);
                        IsBombActive = true;
                        BombRadius.transform.localPosition = UICamera.mainCamera.transform.localPosition;
                    }
                    else {
                        BombRadius.SetActive(false);
                        IsBombActive = false;
                    }
                }
                break;
            case "ResetCooldowns":
                // Needs at least 100 money. The charge applies only if some power-up button was
                // actually cooling down, but the analytics event is sent either way.
                if (GameVars.PlayerMoney >= 100) {
                    var anyButtonReset = false;
                    // A disabled collider marks a button that is on cooldown. Each one is given
                    // the same reset that ShowCooldown performs at completion.
                    foreach (var button in PowerUpButtons.Where(button => !button.GetComponent<Collider>().enabled)) {
                        anyButtonReset = true;
                        button.GetComponent<Collider>().enabled = true;
                        button.GetComponent<Menu>().ReloadImage.fillAmount = 0;
                        button.GetComponent<UISprite>().color = Color.white;
                        button.GetComponent<Menu>()._isOnCooldown = false;
                    }
                    if (anyButtonReset) {
                        GameVars.PlayerMoney -= 100;
                    }
                    AMAnalytics.EventManager.LootConsume("Reset bonuses", 1, "Reset bonuses");
                }
                break;
            case "Shop":
                SwitchBoolean(ShopWindow);
                // When opened from the small info panel, the shop backdrop tint tween is replayed
                // from the start.
                if (gameObject.transform.parent.name == "SmallInfoPanel") {
                    var shopTexture = ShopWindow.transform.FindChild("Texture").gameObject;
                    shopTexture.GetComponent<TweenColor>().ResetToBeginning();
                    shopTexture.GetComponent<TweenColor>().PlayForward();
                }
                // Outside the main menu, opening or closing the shop also pauses or resumes game
                // time.
                if (Application.loadedLevelName != "Menu") {
                    SwitchTimeScale();
                }
                AMAnalytics.EventManager.InappShopButtonClick();
                break;
            case "PurchaseButton":
                if (!ShopWindow.activeInHierarchy) {
                    // A missing ShopBackground child makes FindChild return null, and the
                    // resulting exception is swallowed so the shop still toggles.
                    try {
                        SwitchBoolean(gameObject.transform.parent.FindChild("ShopBackground").gameObject);
                    }
                    catch {
                        // ignored
                    }
                    SwitchBoolean(ShopWindow);
                }
                else {
                    SwitchBoolean(ShopWindow);
                }
                if (Application.loadedLevelName != "Menu") {
                    SwitchTimeScale();
                }
                break;
            case "Fast":
            case "Slow":
                switch (gameObject.name) {
                    case "Slow":
                        // Each button changes the speed only inside its bound: Slow while
                        // timeScaling is above 1.0, and Fast while it is below 5.0.
                        if (Navigation.timeScaling > 1.0f) {
                            Navigation.timeScaling += timeOffset;
                        }
                        break;
                    case "Fast":
                        if (Navigation.timeScaling < 5.0f) {
                            Navigation.timeScaling += timeOffset;
                        }
                        break;
                }
                break;
            case "NextWave":
                // Skips the wait before the next wave when 20 s or less remain, or when no enemies
                // are left.
                if ((GameVars.waveDelayTimer <= 20.0f) || (GameVars.EnemyCount == 0)) {
                    GameVars.waveDelayTimer = 0;
                }
                // On the hard level, the survival start is logged only while no wave has been
                // counted yet.
                if (Application.loadedLevelName.Contains("HardLevel") && GameVars.hardLevelWavesCount < 1) {
                    AMAnalytics.EventManager.StartLevel(Application.loadedLevelName, "Survival");
                }
                break;
            case "Next":
                // Tutorial leads to Level 1, and Level 7 logs the end of the normal campaign
                // before HardLevel.
                switch (Application.loadedLevelName) {
                    case "Tutorial":
                        Application.LoadLevel("Level 1");
                        break;
                    case "Level 7":
                        AMAnalytics.EventManager.GameOver("Normal");
                        Application.LoadLevel("HardLevel");
                        break;
                    default:
                        // Takes the first digit of the scene name as the index. For example,
                        // "Level 3" gives i = 3, and LevelNames[3] loads "Level 4".
                        var i = int.Parse(Regex.Match(Application.loadedLevelName, "\\d").Value);
                        Application.LoadLevel(LevelNames[i]);
                        break;
                }
                break;
            case "Sound":
                // Flips the setting, swaps the sprite to match and saves both toggles; Music below
                // does the same.
                if (!Navigation.SoundEnabled) {
                    Navigation.SoundEnabled = true;
                    gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[0].name;
                }
                else if (Navigation.SoundEnabled) {
                    Navigation.SoundEnabled = false;
                    gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[1].name;
                }
                MuteCheck();
                break;


            case "Music":
                if (!Navigation.MusicEnabled) {
                    Navigation.MusicEnabled = true;
                    gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[0].name;
                }
                else if (Navigation.MusicEnabled) {
                    Navigation.MusicEnabled = false;
                    gameObject.GetComponent<UISprite>().spriteName = MusicSoundButtons[1].name;
                }
                MuteCheck();
                break;
            default: {
                // Level buttons on the main menu are named after the scene they load.
                if (gameObject.tag == "levelbutton" && Application.loadedLevelName == "Menu") {
                    // While the stored counter is below 5, Level 1 is flagged as a first launch.
                    // Storing 5 makes this happen only once per install.
                    if (gameObject.name == "Level 1" && PlayerPrefs.GetInt("firstLaunch") < 5) {
                        Application.LoadLevel(gameObject.name);
                        Navigation.FirstLaunch = true;
                        PlayerPrefs.SetInt("firstLaunch", 5);
                        PlayerPrefs.Save();
                    }
                    else {
                        Application.LoadLevel(gameObject.name);
                    }
                }
                else {
                    switch (gameObject.name) {
                        case "Play":
                            // Play and Options open their window only from the top-level menu
                            // state, so repeated clicks cannot stack windows.
                            if (Navigation.State == Navigation.MenuStates.OnMenu) {
                                LevelsWindow.SetActive(true);
                                BackWindow.SetActive(false);
                                curWindow = LevelsWindow;
                                Navigation.State = Navigation.MenuStates.OnLevels;
                            }
                            break;
                        case "Options":
                            if (Navigation.State == Navigation.MenuStates.OnMenu) {
                                OptionsWindow.SetActive(true);
                                BackWindow.SetActive(false);
                                curWindow = OptionsWindow;
                                Navigation.State = Navigation.MenuStates.OnOptions;
                            }
                            break;
                        case "Back":
                            if (Navigation.State == Navigation.MenuStates.OnOptions
                                || Navigation.State == Navigation.MenuStates.OnLevels) {
                                // Back hides whichever window contains it and returns to the
                                // top-level menu.
                                gameObject.transform.parent.gameObject.SetActive(false);
                                BackWindow.SetActive(true);
                                Navigation.State = Navigation.MenuStates.OnMenu;
                            }
                            break;
                        case "Help":
                            TutorialWindow.SetActive(true);
                            var blackScreen = TutorialWindow.transform.FindChild("BlackScreen").gameObject;
                            blackScreen.GetComponent<TweenColor>().ResetToBeginning();
                            blackScreen.GetComponent<TweenColor>().PlayForward();
                            // The tutorial freezes game time until Close or the last NextPage
                            // restores it.
                            Time.timeScale = 0;
                            break;
                        case "Close":
                            TutorialWindow.SetActive(false);
                            Time.timeScale = 1;
                            break;
                        // Three-page pager: pages 0 and 1 advance, and any other state closes the
                        // tutorial and resumes time.
                        case "NextPage":
                            if (TutorialPages[0].activeInHierarchy) {
                                TutorialPages[1].SetActive(true);
                                TutorialPages[0].SetActive(false);
                            }
                            else if (TutorialPages[1].activeInHierarchy) {
                                TutorialPages[2].SetActive(true);
                                TutorialPages[1].SetActive(false);
                            }
                            else {
                                TutorialWindow.SetActive(false);
                                Time.timeScale = 1;
                            }
                            break;
                        // Steps back one page; on page 0 nothing happens.
                        case "PrevPage":
                            if (TutorialPages[1].activeInHierarchy) {
                                TutorialPages[0].SetActive(true);
                                TutorialPages[1].SetActive(false);
                            }
                            else if (TutorialPages[2].activeInHierarchy) {
                                TutorialPages[1].SetActive(true);
                                TutorialPages[2].SetActive(false);
                            }
                            break;
                        case "PanelButton":
                            // Closing saves the current position and slides the panel to x =
                            // 824.907 over 0.5 s. Opening slides it back to the saved position.
                            if (Navigation.panelState == Navigation.PanelStates.Open) {
                                Navigation.panelState = Navigation.PanelStates.Close;
                                panelPosition = gameObject.transform.parent.gameObject.transform.localPosition;
                                TweenPosition.Begin(gameObject.transform.parent.gameObject, 0.5f,
                                    new Vector2(824.907f, gameObject.transform.parent.transform.localPosition.y));
                            }
                            else {
                                Navigation.panelState = Navigation.PanelStates.Open;
                                TweenPosition.Begin(gameObject.transform.parent.gameObject, 0.5f, panelPosition);
                            }
                            // SwitchBoolean returns the object it was given, so HelpArrow keeps
                            // the same reference and only its active state flips.
                            HelpArrow = SwitchBoolean(HelpArrow);
                            break;
                        case "SmallPanelButton":
                            if (Navigation.smallPanelState == Navigation.PanelStates.Open) {
                                Navigation.smallPanelState = Navigation.PanelStates.Close;
                                // Closing slides this panel 350 units right of its current x;
                                // opening returns it to the saved position.
                                panelPosition = gameObject.transform.parent.gameObject.transform.localPosition;
                                TweenPosition.Begin(gameObject.transform.parent.gameObject, 0.5f,
                                    new Vector2(gameObject.transform.parent.transform.localPosition.x + 350,
                                        gameObject.transform.parent.transform.localPosition.y));
                            }
                            else {
                                Navigation.smallPanelState = Navigation.PanelStates.Open;
                                TweenPosition.Begin(gameObject.transform.parent.gameObject, 0.5f, panelPosition);
                            }
                            break;
                        default: {
                            // Shop items bought with crystals from the "gemS" preference. The
                            // crystal count is checked through InAppScript.CrystallsCount, but the
                            // cost is subtracted from the stored preference.
                            if (gameObject.tag == "bonusbutton") {
                                switch (gameObject.name) {
                                    case "BombButton":
                                        AMAnalytics.EventManager.InappItemButtonClick("Bomb", "BombID");
                                        // Requires strictly more crystals than the cost. For
                                        // example, 50 crystals and a cost of 50 give 0, and
                                        // nothing is bought.
                                        if (InAppScript.CrystallsCount - InAppScript.bombCost > 0) {
                                            PlayerPrefs.SetInt( "gemS", PlayerPrefs.GetInt("gemS") - InAppScript.bombCost);
                                            InAppScript.CrystallsCount = PlayerPrefs.GetInt("gemS");
                                            InAppScript.BombsCount++;
                                            InAppScript.SaveSettings();
                                        }
                                        break;
                                    case "IceButton":
                                        AMAnalytics.EventManager.InappItemButtonClick("Ice", "IceID");
                                        if (InAppScript.CrystallsCount - InAppScript.iceCost > 0) {
                                            PlayerPrefs.SetInt("gemS", PlayerPrefs.GetInt("gemS") - InAppScript.iceCost);
                                            InAppScript.CrystallsCount = PlayerPrefs.GetInt("gemS");
                                            InAppScript.FreezesCount++;
                                            InAppScript.SaveSettings();
                                        }
                                        break;
                                    case "DamageButton":
                                        AMAnalytics.EventManager.InappItemButtonClick("Damage", "Damage");
                                        if (InAppScript.CrystallsCount - InAppScript.auraCost > 0) {
                                            PlayerPrefs.SetInt("gemS", PlayerPrefs.GetInt("gemS") - InAppScript.auraCost);
                                            InAppScript.CrystallsCount = PlayerPrefs.GetInt("gemS");
                                            InAppScript.AurasCount++;
                                            InAppScript.SaveSettings();
                                        }
                                        break;
                                }
                                // Resyncs the in-memory crystal count from the preference after
                                // any bonus-button click, whether or not a purchase happened.
                                InAppScript.CrystallsCount = PlayerPrefs.GetInt("gemS");
                            }
                            break;
                        }
                    }
                }
                break;
            }
        }
        AMAnalytics.EventManager.ButtonClick(gameObject.name);
    }

    #region Bonuses coroutines

    /// <summary>
    /// Stops every enemy listed at the start, covers each with an ice overlay, waits, then gives
    /// every enemy in the list at that moment its BaseSpeed back and hides its overlay.
    /// </summary>
    private IEnumerator FreezeAllEnemies(float time) {
        foreach (var enemy in GameVars.EnemyList) {
            var enm = enemy.GetComponent<EnemyAI>();
            enm.CurrentSpeed = 0;
            // Reuses the overlay if it is already a child of this enemy. Otherwise a copy is
            // created under the enemy and stored back in IceColb, so later freezes reuse it.
            enm.IceColb = enm.IceColb.transform.parent == enemy.transform ? enm.IceColb : NGUITools.AddChild(enemy, enm.IceColb);
            enm.IceColb.transform.localPosition = Vector3.zero;
            enm.IceColb.GetComponent<UISprite>().width = enemy.GetComponent<UISprite>().width;
            enm.IceColb.GetComponent<UISprite>().height = enemy.GetComponent<UISprite>().height;
            // Matches the enemy sprite's size and draws one depth above it, so the ice covers the
            // enemy.
            enm.IceColb.GetComponent<UISprite>().depth = enemy.GetComponent<UISprite>().depth + 1;
            enm.IceColb.SetActive(true);
        }

        var src = BonusSoundGameObject.transform.FindChild("FreezeSound").GetComponent<AudioSource>();
        if (Navigation.SoundEnabled) {
            src.Play();
        }

        yield return new WaitForSeconds(time);
        foreach (var enemy in GameVars.EnemyList) {
            var enm = enemy.GetComponent<EnemyAI>();
            enm.CurrentSpeed = enm.BaseSpeed;
            enm.IceColb.SetActive(false);
        }
    }

    /// <summary>
    /// Buffs every current tower for the given time: attack speed x1.5 and damage x2, e.g. 2 and 10
    /// become 3 and 20. The original values are kept in a Vector2 keyed by tower and written back
    /// afterwards.
    /// </summary>
    private IEnumerator BonusAuraOnTowers(float time) {
        var oldStats = new Dictionary<GameObject, Vector2>();
        foreach (var tower in GameVars.TurretsList) {
            oldStats[tower] = new Vector2(tower.GetComponent<TurretAI>().attackSpeed,
                tower.GetComponent<TurretAI>().Damage);
            tower.GetComponent<TurretAI>().BonusAura.SetActive(true);

            tower.GetComponent<TurretAI>().attackSpeed = tower.GetComponent<TurretAI>().attackSpeed*1.5f;
            tower.GetComponent<TurretAI>().Damage = tower.GetComponent<TurretAI>().Damage*2;
        }

        var src = BonusSoundGameObject.transform.FindChild("AuraSound").GetComponent<AudioSource>();
        if (Navigation.SoundEnabled) {
            src.Play();
        }

        yield return new WaitForSeconds(time);
        foreach (var tower in GameVars.TurretsList) {
            tower.GetComponent<TurretAI>().BonusAura.SetActive(false);
            Vector2 stats;
            // Towers built during the aura have no saved stats; their aura effect is hidden but
            // their stats are left as they are.
            if (!oldStats.TryGetValue(tower, out stats)) {
                continue;
            }
            tower.GetComponent<TurretAI>().attackSpeed = stats.x;
            tower.GetComponent<TurretAI>().Damage = stats.y;
        }
    }

    #endregion

    /// <summary>
    /// Flips the object's active state based on activeInHierarchy, and returns the same object.
    /// </summary>
    private static GameObject SwitchBoolean(GameObject obj) {
        obj.SetActive(!obj.activeInHierarchy);
        return obj;
    }

    /// <summary>
    /// Toggles between paused and normal speed: any non-zero scale, such as 2, becomes 0, and 0
    /// becomes 1.
    /// </summary>
    private void SwitchTimeScale() {
        if (Math.Abs(Time.timeScale) > Tolerance) {
            Time.timeScale = 0;
        }
        else if (Math.Abs(Time.timeScale) < Tolerance) {
            Time.timeScale = 1;
        }
    }
}
