/*
 * Keeps the player's crystals and Bomb, Freeze and Aura bonus counts in static fields. Start loads
 * them from PlayerPrefs, and every frame they are shown on each assigned label. The static
 * SaveSettings writes them back and is also called from other scripts.
 */
using UnityEngine;

public class InAppScript : MonoBehaviour {

    public UILabel[] CrystalLabel, BombLabel, FreezesLabel, AurasLabel;

    public static int CrystallsCount, BombsCount, FreezesCount, AurasCount, FirstLaunch;

    public static int bombCost = 24,
                      iceCost = 49,
                      auraCost = 99;

    private InAppShop shop;

    /// <summary>
    /// Removes every PlayerPrefs key, including level progress and the crystal balance.
    /// </summary>
    void CleanStats() {
        PlayerPrefs.DeleteAll();
    }

	void Start () {
        shop = new InAppShop();

        shop.Init();

        GetSettings();
	}

	void Update () {
        ShowCount();
	}

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a FirstLaunch of 0 marks a fresh install.
    /// It then becomes 2, 100 crystals are added to any stored gemS, and each bonus starts at 5.
    /// </summary>
    void GetSettings() {
        FirstLaunch = PlayerPrefs.GetInt("FirstLaunch");
        print("FirstLaunch: " + FirstLaunch);

        if (FirstLaunch == 0) {
            print("This is first time. Add default amount of bonuses.");
            FirstLaunch = 2;
			PlayerPrefs.SetInt("gemS", PlayerPrefs.GetInt("gemS") + 100);
			CrystallsCount = PlayerPrefs.GetInt("gemS");
            BombsCount = FreezesCount = AurasCount = 5;
            SaveSettings();
        }
        else {
            print("Load settings.");
			CrystallsCount = PlayerPrefs.GetInt("gemS");
            print("gems: " + CrystallsCount);
            BombsCount = PlayerPrefs.GetInt("Bomb");
            FreezesCount = PlayerPrefs.GetInt("Freeze");
            AurasCount = PlayerPrefs.GetInt("Aura");
        }
    }

    void ShowCount() {

        // Null entries in the label arrays are skipped.
        foreach(UILabel label in CrystalLabel) {
            if(label != null)
                label.text = CrystallsCount.ToString();
        }

        foreach (UILabel label in BombLabel) {
            if (label != null)
                label.text = BombsCount.ToString();
        }

        foreach (UILabel label in FreezesLabel) {
            if (label != null)
                label.text = FreezesCount.ToString();
        }

        foreach (UILabel label in AurasLabel) {
            if (label != null)
                label.text = AurasCount.ToString();
        }
    }

    /// <summary>
    /// Writes all five values, then flushes them with PlayerPrefs.Save.
    /// </summary>
    public static void SaveSettings() {
        PlayerPrefs.SetInt("FirstLaunch", FirstLaunch);
		PlayerPrefs.SetInt("gemS", CrystallsCount);
        PlayerPrefs.SetInt("Bomb", BombsCount);
        PlayerPrefs.SetInt("Freeze", FreezesCount);
        PlayerPrefs.SetInt("Aura", AurasCount);
        PlayerPrefs.Save();
    }
}
