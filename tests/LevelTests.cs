/*
 * Plays whole levels through the Play helper and checks game state in GameVars, SpawnerAI,
 * Navigation and PlayerPrefs. It covers a level's start-up values and HUD, scripted and random
 * waves, and enemies walking to the base and either hurting it or paying out. It also covers
 * winning and losing with stars and crystals, pause, speed, tutorial and panels, and camera
 * scrolling.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelGetsItsMoneyTimerPathsAndHud ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 3");
		Assert.Equal ("800", Play.Text ("MoneyText"));
		Assert.Equal (20, GameVars.waveDelayTimer);
		Assert.Equal (new[] { "Point1", "Point2", "Point3", "Point4", "Point5", "Point6" }, EnemyAI.CommonPath.Select (p => p.name));
		Assert.Equal ("100%", Play.Text ("LifeText"));
		Assert.Equal ("Press button", Play.Text ("WaveText"));
		Assert.Equal ("0/10", Play.Text ("WaveNumberText"));
		Assert.Equal ("Enemies left: 0", Play.Text ("EnemiesNumText"));
		Assert.Equal ("Speed: 1", Play.Text ("SpeedText"));
		// The NextWave button stays off until the first tower is built, and the help arrow then
		// moves from the tower panel to that button.
		Assert.False (Play.Get<Collider> ("NextWave").enabled);
		Assert.True (GameObject.Find ("PanelHelpArrow"));
		Play.Run ("drag Tower1 TowerPlace", "wait 0.1");
		Assert.True (Play.Get<Collider> ("NextWave").enabled);
		Assert.False (GameObject.Find ("PanelHelpArrow"));
		Assert.True (GameObject.Find ("NextWaveHelpArrow"));
	}

	[Fact]
	public void NextWaveSpawnsTheScriptedWaveAndTheTimerBringsTheNext ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		string log = Play.Run ("drag Tower1 TowerPlace#5", "click NextWave", "wait 0.1");
		Assert.Equal (1, GameVars.waveNumber);
		Assert.Equal (4, GameVars.EnemyCount);
		// The first wave brings four Enemy1 and exactly one StartLevel log line.
		Assert.Single (log.Split ('\n'), line => line.Contains ("StartLevel(Level 1, Normal)"));
		Assert.All (GameVars.EnemyList, e => Assert.Equal ("Enemy1(Clone)", e.name));
		Assert.Equal ("Next Wave: 89.9", Play.Text ("WaveText"));
		// A second NextWave click during the first wave does not raise the wave number.
		Play.Run ("click NextWave", "wait 0.1");
		Assert.Equal (1, GameVars.waveNumber);
		// Four Fast clicks speed the game up, so a 20 s wait outlasts the 89.9 s countdown shown
		// above.
		for (int i = 0; i < 4; i++) Play.Run ("click Fast");
		Play.Run ("wait 20");
		Assert.Equal (2, GameVars.waveNumber);
		Assert.Equal ("2/10", Play.Text ("WaveNumberText"));
		Assert.True (GameVars.EnemyList.Count (e => e.name == "Enemy2(Clone)") >= 5);
	}

	[Fact]
	public void EveryMobThatAWaveDeclaresSpawns ()
	{
		foreach (var (level, wave, count) in new[] { ("Level 3", 7, 82), ("Level 3", 8, 75), ("Level 6", 0, 40), ("Level 6", 1, 28) }) {
			Play.Fresh ();
			Play.ToLevel (level);
			// Jumps straight to the given wave by setting the wave number and the spawner's
			// counter alike and zeroing the timer. The tuple's last number is how many enemies
			// that wave spawns, for example 82 for wave 7 of Level 3.
			GameVars.waveNumber = SpawnerAI.Cnt = wave;
			GameVars.waveDelayTimer = 0;
			Play.Run ("wait 0.02");
			Assert.Equal (count, GameVars.EnemyCount);
		}
	}

	[Fact]
	public void HardLevelSendsEndlessRandomWavesOnTheTimer ()
	{
		Play.Fresh ();
		Play.ToLevel ("HardLevel");
		Assert.Equal ("5000", Play.Text ("MoneyText"));
		Assert.Equal ("Infinite waves", Play.Text ("WaveNumberText"));
		Play.Run ("wait 25.1");
		// HardLevel sends a random wave of 10 to 49 Enemy1 and Enemy2 within 25.1 s, without
		// counting it in waveNumber.
		Assert.InRange (GameVars.EnemyCount, 10, 49);
		Assert.All (GameVars.EnemyList, e => Assert.Contains (e.name, new[] { "Enemy1(Clone)", "Enemy2(Clone)" }));
		Assert.Equal (0, GameVars.waveNumber);
		Assert.Equal (3, SpawnerAI.RandomUnits);
		Play.Run ("wait 0.02");
		// Each enemy heads for the base matching its spawn point: spawnPoint1 leads to Base1, any
		// other to Base2.
		Assert.All (GameVars.EnemyList, e => Assert.Equal (e.GetComponent<EnemyAI> ().spawnPoint.name == "spawnPoint1" ? "Base1" : "Base2", e.GetComponent<EnemyAI> ().Base.name));
		GameVars.EnemyList[0].GetComponent<EnemyHP> ().curHP = 0;
		Play.Run ("wait 0.02");
		// A kill in HardLevel pays nothing, so money stays at 5000.
		Assert.Equal (5000, GameVars.PlayerMoney);
	}

	[Fact]
	public void EnemiesWalkToTheBaseAndDamageItOrDieAndPay ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 4");
		Play.Run ("drag Tower2 TowerPlace#6", "click NextWave");
		GameObject first = GameVars.EnemyList[0];
		Play.Run ("wait 1");
		Assert.Equal ("Point2", first.GetComponent<EnemyAI> ().target.name);
		for (int i = 0; i < 4; i++) Play.Run ("click Fast");
		Play.Run ("wait 15");
		Assert.True (GameVars.passedEnemies > 0);
		// Each enemy that got through took 5 life points; with 3 through, life is 85.
		Assert.Equal (100 - 5 * GameVars.passedEnemies, GameVars.BaseLife);
		Assert.Equal (425, GameVars.PlayerMoney);

		GameObject enemy = GameVars.EnemyList.Last ();
		float price = enemy.GetComponent<EnemyAI> ().EnemyPrice, timer = GameVars.waveDelayTimer;
		enemy.GetComponent<EnemyHP> ().ChangeHP (-1000);
		Play.Run ("wait 0.04");
		// The kill adds 1 s to the wave timer, while the 0.04 s wait runs at speed 5 and takes 0.2
		// s off it. From 10, the timer reads 10.8.
		Assert.Equal (timer + 1 - 0.04f * 5, GameVars.waveDelayTimer, 3);
		Assert.Equal (425 + price, GameVars.PlayerMoney);
		Assert.False (enemy);
		// The coin left by the kill shows the enemy's price on its first child's label.
		GameObject coin = Engine.AllActive ().First (o => o.name == "Coin(Clone)");
		Assert.Equal ("" + price, coin.transform.GetChild (0).GetComponent<UILabel> ().text);
		Assert.True (Play.Get<AudioSource> ("deathSound").isPlaying);
		Assert.Contains (Engine.AllActive (), o => o.name == "Boom(Clone)");
		Play.Run ("wait 1.1");
		// The explosion and the coin are gone 1.1 s later.
		Assert.DoesNotContain (Engine.AllActive (), o => o.name == "Boom(Clone)" || o.name == "Coin(Clone)");
		Assert.True (Play.Get<AudioSource> ("enemy1_source").isPlaying);
		// The Enemy1 sound keeps playing while any Enemy1 lives and stops once all of them are
		// dead.
		foreach (GameObject e in GameVars.EnemyList.Where (e => e.name == "Enemy1(Clone)")) e.GetComponent<EnemyHP> ().curHP = 0;
		Play.Run ("wait 0.1");
		Assert.False (Play.Get<AudioSource> ("enemy1_source").isPlaying);
	}

	[Fact]
	public void ClearingTheLastWaveWinsStarsCrystalsAndTheNextLevel ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		GameVars.BaseLife = 70;
		GameVars.waveNumber = 10;
		// Wave 10 with 70 life wins Level 1: 150 crystals are saved, but there is no third star.
		Play.Run ("wait 1");
		Assert.True (GameObject.Find ("VictoryWindow"));
		Assert.Equal (0, GameObject.Find ("VictoryWindow").transform.localPosition.y);
		Assert.Equal (150, PlayerPrefs.GetInt ("gemS"));
		Assert.Equal ("150", Play.Text ("VictoryCrystalLabel"));
		Assert.False (GameObject.Find ("Star3"));
		Assert.False (GameObject.Find ("InfoPanel"));
		// The crystals survive a restart, and the won level lets Level 2 load from the menu.
		Play.Restart ();
		Play.Run ("wait 6", "click Play", "click Level 2");
		Assert.Equal ("Level 2", Application.loadedLevelName);
		Assert.Equal (150, InAppScript.CrystallsCount);
	}

	[Fact]
	public void WinningAnEarlierLevelKeepsProgressAndSixtyLifeEarnsTwoStars ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		PlayerPrefs.SetInt ("GameProgress", 3);
		GameVars.BaseLife = 60;
		GameVars.waveNumber = 10;
		Play.Run ("wait 1");
		// Winning a lower level does not lower a higher saved GameProgress, and 60 life still
		// earns two stars.
		Assert.Equal (3, PlayerPrefs.GetInt ("GameProgress"));
		Assert.True (GameObject.Find ("Star2"));
		Assert.False (GameObject.Find ("Star3"));
		Assert.Equal (150, PlayerPrefs.GetInt ("gemS"));
	}

	[Fact]
	public void LifeZeroLoses ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 2");
		GameVars.BaseLife = 0;
		Assert.Contains ("LevelLose(Level 2, Normal)", Play.Run ("wait 0.5"));
		Assert.True (GameObject.Find ("LoseWindow"));
		Assert.Equal ("0%", Play.Get<GameVars> ("_GM").LifeText.text);
		Assert.Equal (Vector3.zero, GameObject.Find ("LoseWindow").transform.localPosition);

		Play.ToLevel ("HardLevel");
		GameVars.hardLevelWavesCount = 3;
		// Life below zero also loses in HardLevel, and the lose window then shows the waves
		// passed.
		GameVars.BaseLife = -5;
		Play.Run ("wait 0.1");
		Assert.Equal ("Waves passed: 3", Play.Text ("PassedWaves"));
		Assert.Equal (3, Navigation.hardLevelInfo);
		Play.Run ("key Escape");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseSpeedTutorialPanelsAndLevelButtons ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		Play.Run ("click Pause", "wait 0.5");
		// Pausing stops time and shows the black screen; resuming moves the pause window back to x
		// = -2297.
		Assert.Equal (0, Time.timeScale);
		Assert.True (GameVars.PauseCheck);
		Assert.True (GameObject.Find ("Camera/BlackScreen"));
		Assert.Equal (0, GameObject.Find ("PauseWindow").transform.localPosition.x);
		Play.Run ("click Resume", "wait 0.5");
		Assert.Equal (1, Time.timeScale);
		Assert.False (GameObject.Find ("Camera/BlackScreen"));
		Assert.Equal (-2297, GameObject.Find ("PauseWindow").transform.localPosition.x);
		// Escape opens and closes the menu in turn, and sending PauseAnimation pauses just like
		// the button.
		Play.Run ("key Escape");
		Assert.True (GameVars.MenuCheck);
		Play.Run ("key Escape");
		Assert.False (GameVars.MenuCheck);
		Play.Run ("send PauseWindow PauseAnimation");
		Assert.Equal (0, Time.timeScale);
		Play.Run ("click Resume");

		// Speed is clamped between 1 and 5: six clicks either way land on the end.
		for (int i = 0; i < 6; i++) Play.Run ("click Fast");
		Assert.Equal (5, Navigation.timeScaling);
		for (int i = 0; i < 6; i++) Play.Run ("click Slow");
		Assert.Equal (1, Navigation.timeScaling);

		Play.Run ("click Help");
		Assert.Equal (0, Time.timeScale);
		Play.Run ("click NextPage");
		Assert.True (GameObject.Find ("Page2"));
		Play.Run ("click PrevPage");
		Assert.True (GameObject.Find ("Page1"));
		// Three NextPage clicks from Page1 close the tutorial, which also ends the pause that Help
		// started.
		Play.Run ("click NextPage", "click NextPage", "click NextPage");
		Assert.False (GameObject.Find ("TutorialWindow"));
		Assert.Equal (1, Time.timeScale);

		Play.Run ("click PanelButton", "wait 0.6");
		// After 0.6 s the panel has slid to x ≈ 824.91; a second click slides it back to 0.
		Assert.Equal (824.907f, GameObject.Find ("Panel").transform.localPosition.x, 2);
		Assert.True (GameObject.Find ("HelpArrow1"));
		Play.Run ("click PanelButton", "click SmallPanelButton", "wait 0.6");
		Assert.Equal (0, GameObject.Find ("Panel").transform.localPosition.x);
		Assert.Equal (800, GameObject.Find ("SmallInfoPanel").transform.localPosition.x);

		Play.Run ("click Restart");
		Assert.Equal ("Level 1", Application.loadedLevelName);
		// With GameProgress 7 saved, Level 7 can be clicked in the menu, and Next after winning it
		// leads to HardLevel.
		PlayerPrefs.SetInt ("GameProgress", 7);
		Play.Run ("click Menu");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Play.Run ("click Level 7");
		GameVars.waveNumber = 10;
		Play.Run ("wait 0.1", "click Next");
		Assert.Equal ("HardLevel", Application.loadedLevelName);
	}

	[Fact]
	public void MapScrollsWithinItsEdgesAndAClickOnItClosesTheTowerWindow ()
	{
		Play.Fresh ();
		Play.ToLevel ("Level 1");
		Transform cam = GameObject.Find ("Camera").transform;
		Play.Run ("key RightArrow");
		// Each arrow press moves the camera 5 units. 200 presses left would reach -995, but the
		// edge holds the camera at -560.
		Assert.Equal (5, cam.localPosition.x);
		for (int i = 0; i < 200; i++) Play.Run ("key LeftArrow");
		Assert.Equal (-560, cam.localPosition.x);
		Play.Run ("drag Background Point6");
		Assert.True (cam.localPosition.x > -560);

		// A tower dropped on the base is not built and the mouse state is reset, so the arrow keys
		// still scroll.
		Play.Run ("drag Tower1 Base");
		Assert.Empty (GameVars.TurretsList);
		Assert.Equal (GameVars.MouseStates.Default, GameVars.mouseState);
		float x = cam.localPosition.x;
		Play.Run ("key LeftArrow");
		Assert.Equal (x - 5, cam.localPosition.x);

		Play.Run ("drag Tower1 TowerPlace", "click Tower1(Clone)");
		// Clicking a built tower opens its info window, and clicking the map closes it.
		Assert.True (TurretMenu.CurrentInfoWindow);
		Play.Run ("click Background");
		Assert.False (TurretMenu.CurrentInfoWindow);
	}
}
