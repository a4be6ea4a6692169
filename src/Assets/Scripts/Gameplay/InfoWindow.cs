/*
 * Drives the info and upgrade popup for GameVars.CurrentTower, which must be set before this
 * component starts. Start attaches two radius sprites to that tower and, for towers below level 5,
 * fills the current-versus-upgrade stat labels. Update grows the current radius once and the
 * upgrade radius whenever the stats window is open. OnDestroy removes both sprites from the tower.
 */
using UnityEngine;

public class InfoWindow : MonoBehaviour {

    public GameObject StatsWindow, UpdateRadius, TowerSpot, UpdateCost;

    public UILabel AttackLabel, DistanceLabel, AmmoLabel;

    public UISprite UpdateTowerSprite, CurrentTowerSprite;

    /// <summary>
    /// Lerp progress for the upgrade radius and the current radius; both advance by twice the
    /// scaled delta time, so each reaches full size in 0.5 s at speed 1.
    /// </summary>
    float t, tParam;
    /// <summary>
    /// NGUI color tags for the current value and for an improved upgrade value.
    /// </summary>
    string oldColor = "[FFFF00]", newColor = "[30ff30]";

    GameObject NewRadius, Radius;

    int lvl;

    public Color crystalColor;

    public Sprite crystalImage;

    public UISprite CoinSprite;
    public UILabel CoinText;

    void Awake() {

    }

    void Start() {
        NewRadius = NGUITools.AddChild(GameVars.CurrentTower, UpdateRadius);

        NewRadius.GetComponent<UISprite>().width = 10;
        NewRadius.GetComponent<UISprite>().height = 10;

        NewRadius.SetActive(false);

        Radius = NGUITools.AddChild(GameVars.CurrentTower, GameVars.CurrentTower.GetComponent<TurretMenu>().Radius);

        Radius.GetComponent<UISprite>().width = 10;
        Radius.GetComponent<UISprite>().height = 10;

        Radius.SetActive(true);

        t = 0;
        tParam = 0;

        this.gameObject.transform.localPosition = GameVars.CurrentTower.transform.localPosition;

        // Starts on the tower and slides to the camera's position over one second.
        TweenPosition.Begin(this.gameObject, 1, UICamera.mainCamera.transform.localPosition);

        lvl = GameVars.CurrentTower.GetComponent<TurretHP>().TurretLevel;

        // Level 5 has no upgrade, so the cost and the upgrade preview are hidden.
        if (lvl < 5) {

            // At level 4 the upgrade is priced in crystals unless the PlayerPrefs key made of the
            // tower's name plus buyCheck is non-zero.
            if (lvl == 4 && PlayerPrefs.GetInt(GameVars.CurrentTower.name + "buyCheck") == 0) {
                CoinSprite.spriteName = crystalImage.name;
                CoinText.color = crystalColor;
            }

            // TurretImages at index lvl is used as the upgrade preview image.
            UpdateTowerSprite.spriteName = GameVars.CurrentTower.GetComponent<TurretHP>().TurretImages[lvl].name;

            CurrentTowerSprite.spriteName = GameVars.CurrentTower.GetComponent<UISprite>().spriteName;

            UpdateTowerSprite.MakePixelPerfect();
            CurrentTowerSprite.MakePixelPerfect();

            GetStats(GameVars.CurrentTower.GetComponent<TurretAI>().Damage, GameVars.CurrentTower.GetComponent<TurretAI>().updDamage, AttackLabel, Words.UpdateAttackText, oldColor, newColor);
            GetStats(GameVars.CurrentTower.GetComponent<TurretAI>().maxDistance, GameVars.CurrentTower.GetComponent<TurretAI>().updDistance, DistanceLabel, Words.UpdateDistanceText, oldColor, newColor);
            GetStats(GameVars.CurrentTower.GetComponent<TurretAI>().ammo, GameVars.CurrentTower.GetComponent<TurretAI>().updAmmo, AmmoLabel, Words.UpdateAmmoText, oldColor, newColor);

        }
        else {
            UpdateCost.SetActive(false);
            TowerSpot.SetActive(false);

            CurrentTowerSprite.spriteName = GameVars.CurrentTower.GetComponent<UISprite>().spriteName;
        }

    }
	
	void Update () {

        if (!GameVars.PauseCheck) {
            if (tParam < 1) {
                tParam += Time.deltaTime * 2 * Navigation.timeScaling;

                // Mathf.Lerp clamps its parameter, so with maxDistance 150 the width goes from 10,
                // through 155 at tParam 0.5, to 300, the range's diameter.
                Radius.GetComponent<UISprite>().width = (int)Mathf.Lerp(10, GameVars.CurrentTower.GetComponent<TurretAI>().maxDistance * 2, tParam);
                Radius.GetComponent<UISprite>().height = (int)Mathf.Lerp(10, GameVars.CurrentTower.GetComponent<TurretAI>().maxDistance * 2, tParam);
            }

            if (StatsWindow.activeInHierarchy) {
                NewRadius.SetActive(true);
            }

            else if (!StatsWindow.activeInHierarchy) {
                // Resetting t makes the upgrade radius regrow from 10 each time the stats window
                // reopens.
                NewRadius.SetActive(false);
                t = 0;
            }

            if (StatsWindow.activeInHierarchy && lvl < 5 && NewRadius.activeInHierarchy) {
                t += Time.deltaTime * 2 * Navigation.timeScaling;

                NewRadius.GetComponent<UISprite>().width = (int)Mathf.Lerp(10, GameVars.CurrentTower.GetComponent<TurretAI>().updDistance * 2, t);
                NewRadius.GetComponent<UISprite>().height = (int)Mathf.Lerp(10, GameVars.CurrentTower.GetComponent<TurretAI>().updDistance * 2, t);
            }
        }
    }

    /// <summary>
    /// Shows old -&gt; new with NGUI color markup; when the upgrade does not raise the stat, the
    /// new value keeps the old color. Example: 10 and 15 give [FFFF00]10[-] -&gt; [30ff30]15[-]
    /// after the Stat prefix.
    /// </summary>
    void GetStats(float oldstat, float newstat, UILabel text, string Stat, string oCol, string nCol) {
        if (newstat <= oldstat) {
            nCol = oCol;
        }

        text.text = Stat + oCol + oldstat + "[-] -> " + nCol + newstat + "[-]";
    }

    /// <summary>
    /// The radius sprites are children of the tower, not of this window, so they must be destroyed
    /// explicitly.
    /// </summary>
    void OnDestroy() {
        Destroy(NewRadius);
        Destroy(Radius);
    }
}
