/*
 * Builds each named scene in code by creating its objects through the Build helpers and filling
 * the game scripts' fields with references to them. Build dispatches on the name: Start, Menu and
 * Photo have their own builders, and every other name goes to LevelScene, which reads a level
 * number from it. A level first makes inactive templates under Prefabs (towers, enemies, info
 * window, coin). It then makes the map, windows, tutorial and HUD, and finally adds the manager
 * scripts to _GM with references to what it made. ShopWindow, ShopWords and Counters are shared by
 * the menu and the levels and find children by path, so their names must stay in step.
 */
using System.Linq;
using UnityEngine;
using static Build;

// The game's scenes, built in code as their Unity scenes hold them: only the objects, names, tags,
// colliders and field values that the scripts look up or reference; blank sprites and clips.
public static class Scenes
{
	/// <summary>
	/// There are eleven names. Start, Menu and Photo have their own builders, and the other eight
	/// go to LevelScene.
	/// </summary>
	public static readonly string[] List = {
		"Start", "Menu", "Level 1", "Level 2", "Level 3", "Level 4", "Level 5", "Level 6", "Level 7", "HardLevel", "Photo"
	};

	/// <summary>
	/// A name passed here must be Start, Menu, Photo, HardLevel or "Level N". LevelScene parses any
	/// other name as a level number.
	/// </summary>
	public static void Build (string name)
	{
		if (name == "Start") StartScene ();
		else if (name == "Menu") MenuScene ();
		else if (name == "Photo") PhotoScene ();
		else LevelScene (name);
	}

	static void StartScene ()
	{
		GameObject cam;
		GameObject root = Root (out cam);
		GameObject main = Obj ("Main Camera");
		main.AddComponent<Camera> ();
		GameObject splash = Obj ("Background");
		splash.AddComponent<SpriteRenderer> ().sprite = Art ("splash", 20.48f, 15.36f);
		// The splash renderer already exists when the setup runs, so StartSceneArt gets a live
		// reference to it.
		Add<StartSceneArt> (main, a => a.background = splash.GetComponent<SpriteRenderer> ());
		Label ("StatusLabel", cam, 0, -250);
		// The loading dots start inactive. StartParser only gets a reference to them through
		// loading_gameObject.
		GameObject dots = Obj ("LoadingDots", cam, 0, -320, null, false);
		Sprite (dots, "loading_dots", 64, 64);
		dots.AddComponent<LoadingDotsRotate> ();
		GameObject parser = Obj ("_StartParser");
		Add<StartParser> (parser, p => p.loading_gameObject = dots);
		parser.AddComponent<ExitWithPopup> ();
	}

	static void MenuScene ()
	{
		GameObject gm = Obj ("_GM");
		GameObject cam;
		GameObject root = Root (out cam);
		AudioSource music = Audio (cam, "menu_music");
		AudioSource clicks = Audio (Obj ("ClickSound", root), "tap");
		// The same two sprites, on first and off second, serve both option buttons and both
		// Navigation sprite fields.
		var onOff = new[] { Art ("button_on"), Art ("button_off") };

		GameObject back = Obj ("BackWindow", cam);
		GameObject levels = Obj ("LevelsBackground", cam, 0, 0, null, false);
		GameObject options = Obj ("OptionsBackground", cam, 0, 0, null, false);
		// The shop window is built before the Shop button because the button's Menu needs the
		// reference.
		GameObject shop = ShopWindow (cam);
		// Each Menu gets only the fields its own button uses. Play and Options both also get
		// BackWindow.
		Add<Menu> (Button ("Play", back, 0, 60), m => { m.LevelsWindow = levels; m.BackWindow = back; });
		Add<Menu> (Button ("Options", back, 0, -40), m => { m.OptionsWindow = options; m.BackWindow = back; });
		Add<Menu> (Button ("Shop", back, 0, -140), m => m.ShopWindow = shop);
		UILabel crystals = Label ("Crystals", back, 500, 320);

		UILabel selectLevel = Label ("SelectLevel", levels, 0, 300);
		// Buttons are laid out four to a row, 300 apart across and 220 apart down. For example, i
		// = 5 gives column 1 and row 1, so x = -450 + 300 = -150 and y = 120 - 220 = -100.
		GameObject[] buttons = Menu.LevelNames.Select ((n, i) => {
			GameObject b = Button (n, levels, -450 + (i % 4) * 300, 120 - (i / 4) * 220, "levelbutton");
			// Every level starts locked: the collider is off, so UICamera.Notify ignores the
			// button until a script turns it on. The sprite is level_locked and grey.
			b.GetComponent<BoxCollider> ().enabled = false;
			b.GetComponent<UISprite> ().spriteName = "level_locked";
			b.GetComponent<UISprite> ().color = Color.grey;
			// The number label is hidden at first. HardLevel shows "∞", and other levels show i +
			// 1, e.g. the first button shows "1".
			GameObject label = Label ("Label", b, 0, 0, n == "HardLevel" ? "∞" : "" + (i + 1), false).gameObject;
			Add<Menu> (b, m => { m.OpenLevelImage = Art ("level_open"); m.LevelLabel = label; });
			return b;
		}).ToArray ();
		Add<Menu> (Button ("Back", levels, -550, -300), m => m.BackWindow = back);

		UILabel optionsLabel = Label ("OptionsLabel", options, 0, 300);
		GameObject sound = Button ("Sound", options, -120, 0);
		GameObject musicButton = Button ("Music", options, 120, 0);
		Add<Menu> (sound, m => m.MusicSoundButtons = onOff);
		Add<Menu> (musicButton, m => m.MusicSoundButtons = onOff);
		Add<Menu> (Button ("Back", options, -550, -300), m => m.BackWindow = back);

		Add<Navigation> (gm, n => {
			// Navigation's Levels and LevelButtons both point to the same array.
			n.Levels = buttons; n.LevelButtons = buttons;
			n.SoundButton = sound; n.MusicButton = musicButton;
			n.SoundSprites = onOff; n.MusicSprites = onOff;
			n.Sounds = new[] { clicks }; n.Music = new[] { music };
			n.LevelWindow = levels; n.BackWindow = back;
		});
		Add<MyWords> (gm, w => {
			w.SelectLevel = selectLevel; w.Options = optionsLabel;
			ShopWords (w, shop);
		});
		// Bonuses is null in the menu, so Counters puts null as the second entry of each bonus
		// label array.
		Counters (gm, shop, crystals, null);
	}

	// The shop window of the menu and the levels: three bonuses for crystals.
	static GameObject ShopWindow (GameObject cam)
	{
		// The shop starts hidden. A full-screen Texture under it gets the fade sprite and
		// TweenColor.
		GameObject shop = Obj ("ShopWindow", cam, 0, 0, null, false);
		GameObject texture = Obj ("Texture", shop);
		Fade (texture);
		Label ("BonusShopLabel", shop, 0, 280);
		Label ("BonusShopDescLabel", shop, 0, 220);
		string[] items = { "BombButton", "IceButton", "DamageButton" };
		for (int i = 0; i < 3; i++) {
			// The three bonus buttons sit at x -300, 0 and 300, tagged bonusbutton. Each has a
			// Desc label below it and an Owned label above it.
			GameObject b = Button (items[i], shop, -300 + i * 300, 0, "bonusbutton");
			b.AddComponent<Menu> ();
			Label ("Desc", b, 0, -80);
			Label ("Owned", b, 0, 80);
		}
		Label ("ShopCrystals", shop, 450, 280);
		GameObject purchase = Button ("PurchaseButton", shop, 0, -250);
		Add<Menu> (purchase, m => m.ShopWindow = shop);
		Label ("PurchaseText", purchase);
		return shop;
	}

	static void ShopWords (MyWords w, GameObject shop)
	{
		// These lookups use the child names and paths that ShopWindow creates, e.g.
		// "BombButton/Desc". Renaming a child there breaks the Find here.
		w.BonusShopLabel = shop.transform.Find ("BonusShopLabel").GetComponent<UILabel> ();
		w.BonusShopDescLabel = shop.transform.Find ("BonusShopDescLabel").GetComponent<UILabel> ();
		w.BombDesclabel = shop.transform.Find ("BombButton/Desc").GetComponent<UILabel> ();
		w.IceDescLabel = shop.transform.Find ("IceButton/Desc").GetComponent<UILabel> ();
		w.AuraDescLabel = shop.transform.Find ("DamageButton/Desc").GetComponent<UILabel> ();
		w.PurchaseTextLabel = new[] { shop.transform.Find ("PurchaseButton/PurchaseText").GetComponent<UILabel> () };
	}

	// InAppScript on _GM with the labels that show the crystals and the bonus counts.
	static void Counters (GameObject gm, GameObject shop, UILabel crystals, GameObject bonuses)
	{
		// Owned finds "<item>/Owned" under the shop, e.g. "BombButton/Owned".
		UILabel Owned (string item) { return shop.transform.Find (item + "/Owned").GetComponent<UILabel> (); }
		// In the menu bonuses is null and this returns null. In a level it finds the Count label
		// under each bonus button of SmallInfoPanel.
		UILabel Count (string bonus) { return bonuses == null ? null : bonuses.transform.Find (bonus + "/Count").GetComponent<UILabel> (); }
		Add<InAppScript> (gm, s => {
			// The crystal count is shown twice: on the scene's Crystals label and on the shop's
			// ShopCrystals label.
			s.CrystalLabel = new[] { crystals, shop.transform.Find ("ShopCrystals").GetComponent<UILabel> () };
			s.BombLabel = new[] { Owned ("BombButton"), Count ("BonusBomb") };
			s.FreezesLabel = new[] { Owned ("IceButton"), Count ("BonusIce") };
			s.AurasLabel = new[] { Owned ("DamageButton"), Count ("BonusAura") };
		});
	}

	/// <summary>
	/// Path1 ends at (1250, 150). On the way it crosses the Finish box that Base puts at x 1020 to
	/// 1080 on the same height. Path2 ends at y -250, the height of Base2.
	/// </summary>
	static readonly Vector2[] Path1 = { new Vector2 (-1100, 150), new Vector2 (-300, 150), new Vector2 (-300, -100), new Vector2 (400, -100), new Vector2 (400, 150), new Vector2 (1250, 150) };
	static readonly Vector2[] Path2 = { new Vector2 (-1100, -250), new Vector2 (600, -250), new Vector2 (1250, -250) };
	/// <summary>
	/// Places holds five tower spots. Places2 adds two more only when the level has two paths.
	/// </summary>
	static readonly Vector2[] Places = { new Vector2 (-450, 70), new Vector2 (-200, 30), new Vector2 (100, -20), new Vector2 (480, 30), new Vector2 (800, 70) };
	static readonly Vector2[] Places2 = { new Vector2 (-400, -330), new Vector2 (200, -330) };

	static void LevelScene (string name)
	{
		// "Level 3".Substring(6) is "3", so lev is 3. HardLevel becomes 0.
		int lev = name == "HardLevel" ? 0 : int.Parse (name.Substring (6));
		// HardLevel (0) and levels 4 to 7 get the second path, the second spawn point, Base2 and
		// the two extra tower places.
		bool twoPaths = lev == 0 || lev >= 4;
		GameObject gm = Obj ("_GM");
		GameObject cam;
		GameObject root = Root (out cam);
		// Prefabs is inactive, so nothing built under it is active in the hierarchy.
		GameObject prefabs = Obj ("Prefabs", null, 0, 0, null, false);
		GameObject infoWindow = InfoWindow (prefabs), radius = Radius ("Radius", prefabs);
		// All six towers share the one InfoWindow and Radius made just before them.
		GameObject[] towers = Enumerable.Range (1, 6).Select (i => Tower (i, prefabs, root, infoWindow, radius)).ToArray ();
		GameObject ice = Obj ("IceColb", prefabs, 0, 0, null, false);
		Sprite (ice, "ice_colb");
		GameObject boom = Obj ("Boom", prefabs, 0, 0, null, false);
		boom.AddComponent<UI2DSprite> ();
		boom.AddComponent<DeathSoundScript> ();
		// All fourteen enemy types share the same IceColb and Boom objects.
		GameObject[] enemies = Enumerable.Range (1, 14).Select (i => Enemy (i, prefabs, ice, boom)).ToArray ();

		// the map: background with its edges, tower places, paths, spawn points, bases and finishes
		GameObject camLeft = Obj ("CamLeft", cam, -ScreenHalfWidth), camRight = Obj ("CamRight", cam, ScreenHalfWidth);
		GameObject map = Obj ("Background", root);
		// The map sprite is named after the level number, e.g. map_0 for HardLevel. It is 2400
		// wide, so it spans x -1200 to 1200.
		Sprite (map, "map_" + lev, 2400, 720);
		// The collider lets the map take input, which MoveMap on it relies on.
		Box (map, 2400, 720);
		// BackLeft and BackRight mark the map's edges, half of 2400 each side.
		GameObject backLeft = Obj ("BackLeft", map, -1200), backRight = Obj ("BackRight", map, 1200);
		foreach (Vector2 p in twoPaths ? Places.Concat (Places2) : Places) {
			// Each spot is tagged towerplace and has an 80×80 collider and its own build sound.
			GameObject place = Obj ("TowerPlace", root, p.x, p.y, "towerplace");
			Sprite (place, "towerspot", 80, 80);
			Box (place, 80, 80);
			Audio (place, "build");
		}
		Way ("spawn1Way", root, Path1);
		Obj ("spawnPoint1", root, Path1[0].x, Path1[0].y, "spawn");
		if (twoPaths) {
			Way ("spawn2Way", root, Path2);
			Obj ("spawnPoint2", root, Path2[0].x, Path2[0].y, "spawn");
		}
		// The flying route has only two points, the first and the last point of Path1.
		Way ("flyingWay", root, new[] { Path1[0], Path1[Path1.Length - 1] });
		// With one path the base is named Base, with two it is Base1, and Base2 sits on Path2's
		// height.
		Base (twoPaths ? "Base1" : "Base", root, 150);
		if (twoPaths) Base ("Base2", root, -250);
		Audio (Obj ("deathSound", root), "death");
		GameObject bonusSounds = Obj ("BonusSounds", root);
		Audio (Obj ("FreezeSound", bonusSounds), "freeze");
		Audio (Obj ("AuraSound", bonusSounds), "aura");
		GameObject bombRadius = Obj ("BombRadius", root, 0, 0, null, false);
		Sprite (bombRadius, "bomb_radius", 72, 72);
		GameObject bomb = Obj ("Bomb", root, 0, 400, null, false);
		Sprite (bomb, "bomb", 40, 40);
		GameObject bombBoom = Obj ("BombAnimation", bombRadius, 0, 0, null, false);
		Sprite (bombBoom, "bomb_boom");
		// MoveMap gets the map and camera edge markers and the bomb objects. BombSound is one more
		// AudioSource, added on the bomb.
		Add<MoveMap> (map, m => {
			m.cam = cam.GetComponent<Camera> ();
			m.BackEdges = new[] { backLeft, backRight };
			m.CamEdges = new[] { camLeft, camRight };
			m.Bomb = bomb; m.BombRadius = bombRadius; m.BombAnimation = bombBoom;
			m.BombSound = Audio (bomb, "explosion");
		});

		// windows on the camera
		GameObject lose = Obj ("LoseWindow", cam, 0, 0, null, false);
		Add<UITexture> (lose);
		Audio (lose, "lose");
		UILabel loseLabel = Label ("Lose", lose, 0, 200);
		// The victory window starts hidden and 1000 units above the centre.
		GameObject victory = Obj ("VictoryWindow", cam, 0, 1000, null, false);
		Add<UITexture> (victory);
		Audio (victory, "victory");
		UILabel winLabel = Label ("Win", victory, 0, 250);
		// The three stars sit at x -200, 0 and 200, each with its own Animator.
		GameObject[] stars = Enumerable.Range (1, 3).Select (i => {
			GameObject star = Obj ("Star" + i, victory, -200 + (i - 1) * 200, 100);
			star.AddComponent<Animator> ();
			return star;
		}).ToArray ();
		UILabel victoryCrystals = Label ("VictoryCrystalLabel", victory, 0, -50);
		GameObject pause = Obj ("PauseWindow", cam, -2297);
		pause.AddComponent<UIAnimations> ();
		UILabel pauseLabel = Label ("PauseLabel", pause, 0, 200);
		// Every window gets Restart at x 0 and Menu at x -250. Victory also gets Next and pause
		// gets Resume, both at x 250.
		foreach (GameObject window in new[] { lose, victory, pause }) {
			if (window == victory) Button ("Next", window, 250, -200).AddComponent<Menu> ();
			if (window == pause) Button ("Resume", window, 250, -200).AddComponent<Menu> ();
			Button ("Restart", window, 0, -200).AddComponent<Menu> ();
			Button ("Menu", window, -250, -200).AddComponent<Menu> ();
		}
		// There are two objects named BlackScreen, one under the camera and one under the
		// tutorial, so they are told apart only by parent.
		GameObject black = Obj ("BlackScreen", cam, 0, 0, null, false);
		Fade (black);

		// tutorial
		GameObject tutorial = Obj ("TutorialWindow", cam, 0, 0, null, false);
		Fade (Obj ("BlackScreen", tutorial));
		// Only Page1 starts active.
		GameObject[] pages = Enumerable.Range (1, 3).Select (i => Obj ("Page" + i, tutorial, 0, 0, null, i == 1)).ToArray ();
		string[][] pageLabels = {
			new[] { "Tutorial", "TutorialStep1", "TutorialPage1", "TutorialPage1_2" },
			new[] { "TutorialStep2", "TutorialPage2_1", "TutorialPage2_2", "TutorialPage2_3", "TutorialPage2_4" },
			new[] { "TutorialStep3", "TutorialPage3_1", "TutorialPage3_2", "TutorialPage3_3", "EnemiesCount", "TimeSpeed", "LevelNextWave", "Wave", "LastWave" },
		};
		// Labels go down 60 apart from y 250, so the ninth label on page 3, LastWave, sits at 250
		// - 8 × 60 = -230.
		for (int i = 0; i < 3; i++)
			for (int j = 0; j < pageLabels[i].Length; j++) Label (pageLabels[i][j], pages[i], 0, 250 - j * 60);
		// Pages are searched in order and the first page holding a child with that name wins.
		// First throws if no page has it.
		UILabel PageLabel (string label) { return pages.Select (p => p.transform.Find (label)).First (t => t != null).GetComponent<UILabel> (); }
		// NextPage, PrevPage, Close and the HUD's Help button all share this one setup, so each of
		// their Menus gets the same window and pages.
		var tutorialMenu = new System.Action<Menu> (m => { m.TutorialWindow = tutorial; m.TutorialPages = pages; });
		Add (Button ("NextPage", tutorial, 500, -300), tutorialMenu);
		Add (Button ("PrevPage", tutorial, -500, -300), tutorialMenu);
		Add (Button ("Close", tutorial, 550, 300), tutorialMenu);

		// HUD: info panel, tower panel, small info panel with the bonuses, shop
		GameObject info = Obj ("InfoPanel", cam, 0, 320);
		UILabel money = Label ("MoneyText", info, -550), life = Label ("LifeText", info, -400), waveText = Label ("WaveText", info, -150);
		UILabel waveNumber = Label ("WaveNumberText", info, 50), enemiesNum = Label ("EnemiesNumText", info, 200), levelText = Label ("LevelText", info, 350);
		UILabel speed = Label ("SpeedText", info, 0, -50);
		Button ("Pause", info, 580, 0).AddComponent<Menu> ();
		// Fast and Slow differ only in timeOffset, +1 and -1.
		Add<Menu> (Button ("Fast", info, 100, -50), m => m.timeOffset = 1);
		Add<Menu> (Button ("Slow", info, -100, -50), m => m.timeOffset = -1);
		Add (Button ("Help", info, 480, 0), tutorialMenu);
		GameObject nextWave = Button ("NextWave", info, 580, -100);
		// The NextWave button starts grey.
		nextWave.GetComponent<UISprite> ().color = Color.grey;
		nextWave.AddComponent<Menu> ();
		GameObject nextWaveArrow = Obj ("NextWaveHelpArrow", info, 580, -170);
		Sprite (nextWaveArrow, "arrow");

		GameObject panel = Obj ("Panel", cam, 0, -300);
		GameObject helpArrow = Obj ("HelpArrow", panel, 0, 80);
		Sprite (helpArrow, "arrow");
		Add<Menu> (Button ("PanelButton", panel, 580, 0), m => m.HelpArrow = helpArrow);
		// The six tower buttons sit 150 apart, from x -450 for Tower1 to 300 for Tower6. Each has
		// a Price child holding a Cost label.
		GameObject[] towerButtons = Enumerable.Range (1, 6).Select (i => {
			GameObject b = Button ("Tower" + i, panel, -450 + (i - 1) * 150, 0, "towerbutton", 100, 100);
			Label ("Cost", Obj ("Price", b, 0, -60));
			b.AddComponent<TurretMenu> ();
			return b;
		}).ToArray ();
		// The two arrays are in the same order, so index i on both is tower type i + 1.
		Add<GetCostOnPanel> (panel, g => { g.Towers = towers; g.TowerButtons = towerButtons; });
		GameObject panelArrow = Obj ("PanelHelpArrow", panel, -450, 90);
		Sprite (panelArrow, "arrow");
		GameObject helpArrow1 = Obj ("HelpArrow1", cam, 580, -200);
		Sprite (helpArrow1, "arrow");

		// Each level builds its own shop window, just as the menu does.
		GameObject shop = ShopWindow (cam);
		GameObject small = Obj ("SmallInfoPanel", cam, 450, 150);
		Button ("SmallPanelButton", small, -100, 0).AddComponent<Menu> ();
		Add<Menu> (Button ("Shop", small, 0, 120), m => m.ShopWindow = shop);
		UILabel crystals = Label ("Crystals", small, 100, 120);
		string[] bonusNames = { "BonusIce", "BonusAura", "BonusBomb" };
		// The bonuses are listed top to bottom: BonusIce at y 40, BonusAura at -40, BonusBomb at
		// -120. They are 70×70 and untagged.
		GameObject[] bonuses = bonusNames.Select ((n, i) => Button (n, small, 0, 40 - i * 80, null, 70, 70)).ToArray ();
		foreach (GameObject b in bonuses) {
			Label ("Count", b, 25, -25);
			GameObject reload = Obj ("Reload", b);
			Add<Menu> (b, m => {
				// The reload sprite's fillAmount starts at 0 where UISprite's default is 1, so it
				// shows empty.
				m.ReloadImage = Sprite (reload, "reload", 70, 70);
				m.ReloadImage.fillAmount = 0;
				m.BonusSoundGameObject = bonusSounds;
				m.BombRadius = bombRadius;
			});
		}
		GameObject reset = Button ("ResetCooldowns", small, 0, -200);
		// ResetCooldowns gets all three bonus buttons.
		Add<Menu> (reset, m => m.PowerUpButtons = bonuses);
		UILabel resetText = Label ("ResetText", reset);

		Add<GameVars> (gm, g => {
			g.lev = lev;
			g.Towers = towers;
			g.Stars = stars;
			// These three panels are the info panel, the tower panel and the small bonus panel.
			g.disableObjects = new[] { info, panel, small };
			g.NextWaveButton = nextWave; g.NextWaveHelpArrow = nextWaveArrow; g.PanelHelpArrow = panelArrow;
			// The coin template is made during setup and goes under Prefabs with the other
			// templates.
			g.Coin = Coin (prefabs);
			g.Music = new[] { Clip ("level_music") };
			g.AmbientClip = Clip ("ambient"); g.ErrorSound = Clip ("error");
			g.LifeText = life; g.MoneyText = money; g.WaveText = waveText; g.WaveNumberText = waveNumber;
			g.EnemiesNumText = enemiesNum; g.SpeedText = speed; g.LevelText = levelText; g.VictoryCrystalLabel = victoryCrystals;
			// The base sprites are base1 to base3.
			g.BaseSprites = Arts ("base", 3);
		});
		// _GM gets an AudioSource with no clip.
		Audio (gm);
		Add<Navigation> (gm, n => {
			n.pauseWindow = pause; n.TutorialWindow = tutorial;
			n.PanelButtonImages = new[] { Art ("panel_open"), Art ("panel_closed") };
			// In levels LevelButtons is an empty array, not null.
			n.LevelButtons = new GameObject[0];
		});
		Add<SpawnerAI> (gm, s => { s.Enemies = enemies; s.Root = root; });
		Add<MyWords> (gm, w => {
			w.Tutorial = PageLabel ("Tutorial");
			w.TutorialStep1 = PageLabel ("TutorialStep1"); w.TutorialStep2 = PageLabel ("TutorialStep2"); w.TutorialStep3 = PageLabel ("TutorialStep3");
			w.TutorialPage1 = PageLabel ("TutorialPage1"); w.TutorialPage1_2 = PageLabel ("TutorialPage1_2");
			w.TutorialPage2_1 = PageLabel ("TutorialPage2_1"); w.TutorialPage2_2 = PageLabel ("TutorialPage2_2");
			w.TutorialPage2_3 = PageLabel ("TutorialPage2_3"); w.TutorialPage2_4 = PageLabel ("TutorialPage2_4");
			w.TutorialPage3_1 = PageLabel ("TutorialPage3_1"); w.TutorialPage3_2 = PageLabel ("TutorialPage3_2"); w.TutorialPage3_3 = PageLabel ("TutorialPage3_3");
			w.EnemiesCount = PageLabel ("EnemiesCount"); w.TimeSpeed = PageLabel ("TimeSpeed"); w.LevelNextWave = PageLabel ("LevelNextWave");
			w.Wave = PageLabel ("Wave"); w.LastWave = PageLabel ("LastWave");
			w.Lose = loseLabel; w.Win = winLabel; w.Pause = pauseLabel; w.Level = levelText;
			w.ResetTextLabel = resetText;
			ShopWords (w, shop);
		});
		// Passing SmallInfoPanel lets Count find paths such as "BonusBomb/Count" from the Count
		// labels made above.
		Counters (gm, shop, crystals, small);
	}

	// The waypoints Point1, Point2, ... as the scene lists them, last made first.
	static void Way (string name, GameObject root, Vector2[] points)
	{
		GameObject way = Obj (name, root);
		// Points are created from last to first, but each is still named Point1, Point2 and so on
		// by index. Each point has a 20×20 collider.
		for (int i = points.Length - 1; i >= 0; i--) Box (Obj ("Point" + (i + 1), way, points[i].x, points[i].y), 20, 20);
	}

	static void Base (string name, GameObject root, float y)
	{
		// The base sprite sits at x 1100, and a 60×200 Finish collider tagged finish sits at x
		// 1050 on the same height.
		Sprite (Obj (name, root, 1100, y), "base", 120, 160);
		Box (Obj ("Finish", root, 1050, y, "finish"), 60, 200);
	}

	// The price each tower prefab holds: TurretHP's level-1 price of its type.
	static readonly float[] TowerPrices = { 50, 75, 150, 45, 50, 90 };

	// Towers 1-6: their sprites for five levels, fire, bullet (a beam for Tower3), reload bar, aura.
	static GameObject Tower (int type, GameObject prefabs, GameObject root, GameObject infoWindow, GameObject radius)
	{
		GameObject t = Obj ("Tower" + type, prefabs);
		Sprite (t, "tower" + type + "_1", 80, 80);
		Box (t, 80, 80);
		// Each tower gets two AudioSources in this order: its shot sound, then levelup.
		Audio (t, "shot" + type);
		Audio (t, "levelup");
		Sprite (Obj ("spot", t), "spot_red", 80, 80);
		GameObject fire = Obj ("Fire", t, 0, 40, null, false);
		Sprite (fire, "fire" + type + "_1", 30, 30);
		// Tower3 gets five beams, Beam1 to Beam5. Every other type gets one Bullet. Each BulletAI
		// knows its tower.
		GameObject[] bullets = Enumerable.Range (1, type == 3 ? 5 : 1).Select (i => {
			GameObject b = Obj (type == 3 ? "Beam" + i : "Bullet", t, 0, 40, null, false);
			Sprite (b, "bullet" + type + "_" + i, 10, 10);
			Add<BulletAI> (b, ai => ai.tower = t);
			return b;
		}).ToArray ();
		GameObject reloadBar = Obj ("ReloadBar", t, 0, -50, null, false);
		Sprite (reloadBar, "reload_bar", 60, 8);
		GameObject aura = Obj ("BonusAura", t, 0, 0, null, false);
		Sprite (aura, "aura", 120, 120);
		// Only towers 4 and 6 get a UISpriteAnimation, and it starts disabled.
		if (type == 4 || type == 6) Add<UISpriteAnimation> (t, a => a.enabled = false);
		// The price is taken from TowerPrices[type - 1], e.g. type 4 gives 45. Bullet is always
		// the first projectile.
		Add<TurretAI> (t, ai => { ai.TowerPrice = TowerPrices[type - 1]; ai.Fire = fire; ai.Bullet = bullets[0]; ai.reloadBar = reloadBar; ai.BonusAura = aura; });
		Add<TurretHP> (t, hp => {
			hp.TurretLevel = 1;
			hp.towerType = type;
			hp.LevelUpSounds = Enumerable.Range (1, 5).Select (i => Clip ("levelup" + i)).ToArray ();
			hp.TurretImages = Arts ("tower" + type + "_", 5);
			hp.BulletImages = Arts ("bullet" + type + "_", 5);
			hp.FireImages = Arts ("fire" + type + "_", 5);
			hp.CurrentFire = fire;
			hp.CurrentBullet = bullets[0];
			// Bullets always has five entries. Tower3 maps them to Beam1 to Beam5, while other
			// types use Min(i, 0) = 0 and repeat their single Bullet five times.
			hp.Bullets = Enumerable.Range (0, 5).Select (i => bullets[System.Math.Min (i, bullets.Length - 1)]).ToArray ();
			// The fire positions step up by one: (0,40), (0,41) and so on up to (0,44).
			hp.FirePositions = Enumerable.Range (0, 5).Select (i => new Vector2 (0, 40 + i)).ToArray ();
		});
		// The tower's TurretMenu holds the shared InfoWindow and Radius and the spot sprites it
		// swaps.
		Add<TurretMenu> (t, m => {
			m.TowerSpot = Art ("towerspot");
			m.TowerSprite = Art ("towerspot_built");
			m.GreenRedSpots = new[] { Art ("spot_green"), Art ("spot_red") };
			m.InfoWindow = infoWindow;
			m.Root = root;
			m.Radius = radius;
		});
		return t;
	}

	static GameObject Radius (string name, GameObject prefabs)
	{
		GameObject r = Obj (name, prefabs);
		// The sprite is named after the lowercased name, giving "radius" or "updateradius".
		Sprite (r, name.ToLower (), 10, 10);
		return r;
	}

	// The tower's info window: sell, level, upgrade with its price, the stats window.
	static GameObject InfoWindow (GameObject prefabs)
	{
		GameObject w = Obj ("InfoWindow", prefabs);
		Sprite (w, "info_window", 300, 200);
		GameObject sell = Button ("BackDestroy", w, -100, 0);
		Label ("LvlText", w, 0, 80);
		GameObject upgrade = Button ("BackUpdate", w, 100, 0);
		UILabel price = Label ("UpgradeText", upgrade, 0, -40);
		GameObject cost = Obj ("UpdateCost", upgrade, -40, -40);
		GameObject stats = Obj ("StatsWindow", w, 0, 150, null, false);
		GameObject spot = Obj ("TowerSpot", w, 0, -80);
		Sprite (spot, "towerspot");
		// Sell and upgrade each get their own TurretMenu, and each is given only the one field it
		// uses.
		Add<TurretMenu> (sell, m => m.TowerSpot = Art ("towerspot"));
		Add<TurretMenu> (upgrade, m => m.StatsWindow = stats);
		Add<InfoWindow> (w, i => {
			i.StatsWindow = stats; i.TowerSpot = spot; i.UpdateCost = cost;
			// UpdateRadius is a second radius object, also placed under Prefabs.
			i.UpdateRadius = Radius ("UpdateRadius", prefabs);
			i.AttackLabel = Label ("AttackLabel", stats, 0, 40);
			i.DistanceLabel = Label ("DistanceLabel", stats, 0, 0);
			i.AmmoLabel = Label ("AmmoLabel", stats, 0, -40);
			i.UpdateTowerSprite = Sprite (Obj ("UpdateTowerSprite", stats, 100, 0), "");
			i.CurrentTowerSprite = Sprite (Obj ("CurrentTowerSprite", stats, -100, 0), "");
			i.crystalColor = new Color (0.4f, 0.6f, 1f);
			i.crystalImage = Art ("crystal");
			// The coin sprite sits on the UpdateCost child, and the upgrade price is shown on
			// UpgradeText.
			i.CoinSprite = Sprite (cost, "coin", 30, 30);
			i.CoinText = price;
		});
		return w;
	}

	// Enemies 1-14: health, speed, price and damage rise with the type.
	static readonly float[,] EnemyStats = {
		{ 60, 3, 10, 5 }, { 80, 3, 12, 5 }, { 100, 2.5f, 14, 5 }, { 120, 3.5f, 15, 5 }, { 150, 3, 18, 10 },
		{ 200, 2, 20, 10 }, { 250, 2.5f, 25, 10 }, { 300, 3, 30, 10 }, { 350, 2, 35, 15 }, { 600, 1.5f, 60, 25 },
		{ 1000, 1.5f, 100, 50 }, { 180, 4, 22, 10 }, { 220, 3.5f, 26, 10 }, { 400, 2.5f, 40, 15 },
	};

	static GameObject Enemy (int type, GameObject prefabs, GameObject ice, GameObject boom)
	{
		// Enemies are tagged enemy and drawn at sprite depth 3.
		GameObject e = Obj ("Enemy" + type, prefabs, 0, 0, "enemy");
		Sprite (e, "enemy" + type, 60, 60).depth = 3;
		Box (e, 60, 60);
		GameObject hpBar = Obj ("HpBar", e, 0, 40);
		Sprite (hpBar, "hp_bar", 50, 6);
		Add<EnemyAI> (e, ai => {
			// EnemyStats columns are health, speed, price and damage. Enemy10 reads row 9: 600
			// health, speed 1.5, price 60, damage 25.
			ai.CurrentSpeed = EnemyStats[type - 1, 1];
			ai.EnemyPrice = EnemyStats[type - 1, 2];
			ai.Damage = EnemyStats[type - 1, 3];
			ai.IceColb = ice; ai.BoomAnimation = boom;
			ai.enemySound = Clip ("enemy" + type);
		});
		Add<EnemyHP> (e, hp => {
			// Health starts full: curHP equals maxHP.
			hp.maxHP = hp.curHP = EnemyStats[type - 1, 0];
			hp.hpBar = hpBar;
			hp.deathSounds = new[] { Clip ("death1"), Clip ("death2") };
		});
		return e;
	}

	static GameObject Coin (GameObject prefabs)
	{
		GameObject c = Obj ("Coin", prefabs);
		Sprite (c, "coin", 30, 30);
		// The coin gets an AudioSource with no clip and two coin clips on AddMoney.
		Audio (c);
		Label ("Price", c, 0, 30);
		Add<AddMoney> (c, m => m.CoinSounds = new[] { Clip ("coin1"), Clip ("coin2") });
		return c;
	}

	static void PhotoScene ()
	{
		GameObject cam;
		GameObject root = Root (out cam);
		// Screenshot, PerSize and ExitWithPopup are all added to the UI root.
		root.AddComponent<Screenshot> ();
		root.AddComponent<PerSize> ();
		root.AddComponent<ExitWithPopup> ();
		string[] buttons = { "BSave", "BShare", "BFace" };
		// BSave, BShare and BFace sit at x -200, 0 and 200, each with its own TakePhoto.
		for (int i = 0; i < buttons.Length; i++) Button (buttons[i], cam, -200 + 200 * i, -300).AddComponent<TakePhoto> ();
		// The warning starts invisible because alpha 0 clears the widget color's alpha.
		Label ("WarningSharingLabel", cam, 0, 200).alpha = 0;
		GameObject gallery = Obj ("_Gallery");
		gallery.AddComponent<CustomImagePicker> ();
		gallery.AddComponent<ImagePickerInterface> ();
		GameObject diffusion = Obj ("_Diffusion");
		diffusion.AddComponent<Diffusion> ();
		diffusion.AddComponent<SharingIOS> ();
	}
}
