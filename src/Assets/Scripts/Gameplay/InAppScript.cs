using UnityEngine;

public class InAppScript : MonoBehaviour {

    public UILabel[] CrystalLabel, BombLabel, FreezesLabel, AurasLabel;

    public static int CrystallsCount, BombsCount, FreezesCount, AurasCount, FirstLaunch;

    public static int bombCost = 24,
                      iceCost = 49,
                      auraCost = 99;

    private InAppShop func;

    void CleanStats() {
        PlayerPrefs.DeleteAll();
    }

	void Start () {
        func = new InAppShop();

        func.Init();

        GetSettings();
	}

	void Update () {
        ShowCount();
	}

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

        foreach(UILabel crystalLabels in CrystalLabel) {
            if(crystalLabels != null)
                crystalLabels.text = CrystallsCount.ToString();
        }

        foreach (UILabel bombLabels in BombLabel) {
            if (bombLabels != null)
                bombLabels.text = BombsCount.ToString();
        }

        foreach (UILabel freezeLabels in FreezesLabel) {
            if (freezeLabels != null)
                freezeLabels.text = FreezesCount.ToString();
        }

        foreach (UILabel auraLabels in AurasLabel) {
            if (auraLabels != null)
                auraLabels.text = AurasCount.ToString();
        }
    }

    public static void SaveSettings() {
        PlayerPrefs.SetInt("FirstLaunch", FirstLaunch);
		PlayerPrefs.SetInt("gemS", CrystallsCount);
        PlayerPrefs.SetInt("Bomb", BombsCount);
        PlayerPrefs.SetInt("Freeze", FreezesCount);
        PlayerPrefs.SetInt("Aura", AurasCount);
        PlayerPrefs.Save();
    }
}
