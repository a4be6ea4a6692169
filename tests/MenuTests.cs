/*
 * Drives the main menu through Play's host commands, then checks the open windows, the Navigation
 * state, the loaded scene, the time scale and the saved preferences. Every test starts with
 * Play.Fresh, so saved data is empty. Most tests wait six seconds so the start scene has handed
 * over to the menu before anything is clicked. Restart keeps the saved data, which is how the
 * tests check that settings survive a new launch.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayOptionsBackAndEscapeOpenAndCloseWindows ()
	{
		Play.Fresh ();
		Play.Run ("wait 6", "click Play");
		Assert.True (GameObject.Find ("LevelsBackground"));
		Assert.Equal (Navigation.MenuStates.OnLevels, Navigation.State);
		Play.Run ("click Back");
		Assert.False (GameObject.Find ("LevelsBackground"));
		Assert.True (GameObject.Find ("BackWindow"));
		Play.Run ("click Options");
		Assert.Equal (Navigation.MenuStates.OnOptions, Navigation.State);
		Play.Run ("key Escape");
		Assert.False (GameObject.Find ("OptionsBackground"));
		Assert.Equal (Navigation.MenuStates.OnMenu, Navigation.State);
		Assert.False (Engine.QuitRequested);
	}

	[Fact]
	public void OnlyLevelsUpToProgressOpenAndTheFirstLevelOneHasItsTutorial ()
	{
		Play.Fresh ();
		Play.Run ("wait 6", "click Play");
		// Level 2 is locked on a fresh save, so the click only prints that its collider is off and
		// the Menu scene stays loaded.
		Assert.Contains ("collider is off", Play.Run ("click Level 2"));
		Assert.Equal ("Menu", Application.loadedLevelName);
		Play.Run ("click Level 1");
		Assert.Equal ("Level 1", Application.loadedLevelName);
		Assert.True (GameObject.Find ("TutorialWindow"));
		Assert.Equal (0, Time.timeScale);
		// Progress 1 is written straight into PlayerPrefs, and reopening the level list reads it:
		// Level 2 shows as open while Level 3 stays locked.
		PlayerPrefs.SetInt ("GameProgress", 1);
		Play.Run ("click Menu");
		Assert.True (GameObject.Find ("LevelsBackground"));
		Assert.Equal ("level_open", Play.Get<UISprite> ("Level 2").spriteName);
		Assert.False (Play.Get<Collider> ("Level 3").enabled);
		// After a restart on the same save, Level 1 shows no tutorial and time runs at normal
		// speed.
		Play.Restart ();
		Play.Run ("wait 6", "click Play", "click Level 1");
		Assert.False (GameObject.Find ("TutorialWindow"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void AConfigThatUnlocksOpensEveryLevelWhateverTheProgress ()
	{
		// Points the game at a copy of the config with unlock switched on.
		Play.Fresh (Play.Config (c => c.Replace ("\"unlock\": false", "\"unlock\": true")));
		Play.Run ("wait 6", "click Play");
		Assert.All (new[] { "Level 2", "Level 5", "Level 7" }, level => Assert.True (Play.Get<Collider> (level).enabled));
		Play.Run ("click Level 7");
		Assert.Equal ("Level 7", Application.loadedLevelName);
	}

	[Fact]
	public void SoundAndMusicSwitchesMuteAndAreKeptAfterARestart ()
	{
		Play.Fresh ();
		Play.Run ("wait 6", "click Options", "click Sound", "click Music", "wait 0.1");
		Assert.False (Navigation.SoundEnabled);
		Assert.False (Navigation.MusicEnabled);
		Assert.Equal ("button_off", Play.Get<UISprite> ("Sound").spriteName);
		Assert.True (Play.Get<AudioSource> ("ClickSound").mute);
		Assert.True (Play.Get<AudioSource> ("Camera").mute);
		Play.Restart ();
		Play.Run ("wait 6", "click Options");
		Assert.False (Navigation.SoundEnabled);
		Assert.Equal ("button_off", Play.Get<UISprite> ("Music").spriteName);
		Play.Run ("click Sound");
		Assert.True (Navigation.SoundEnabled);
		Assert.Equal ("button_on", Play.Get<UISprite> ("Sound").spriteName);
		// The switch is saved under the Sound key, and turning it back on leaves 2 there.
		Assert.Equal (2, PlayerPrefs.GetInt ("Sound"));
	}

	[Fact]
	public void EscapeOnTheMainMenuAsksForTheExitPopupThenQuits ()
	{
		Play.Fresh ();
		Play.Run ("wait 6");
		string log = Play.Run ("key Escape");
		// Escape on the menu takes the exit popup path, which logs that no interstitial is loaded,
		// and then requests quit.
		Assert.Contains ("isInterstitialLoaded: no", log);
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void ExitWithPopupKeyQuitsOnAnotherPlatformToo ()
	{
		// There is no wait here, so Escape is sent while the start scene is still running, on the
		// OSX player, where the native bridge resolves to the Mac bridge.
		Play.Fresh ("UNITY_PLATFORM=OSXPlayer");
		Play.Run ("key Escape");
		Assert.IsType<AlraTec.MacBridge> (AlraTec.NativeBridge.Bridge);
		Assert.True (Engine.QuitRequested);
	}
}
