/*
 * Drives the menu and input layer through Launch's helpers: audio toggles, press-on-release
 * buttons, settings and keyboard keys in editor mode, pause and backgrounding, and inventory
 * saving. A second Start is a later launch on the same PlayerPrefs file, so the checks after it
 * read what the earlier launch stored.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Launch
{
	/// <summary>
	/// Converts the object's world position to screen pixels and builds a touch command, so the
	/// touch lands on the object wherever the camera is.
	/// </summary>
	static string At(string name)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(Find(name).transform.position);
		return "touch " + p.x + " " + p.y;
	}

	static bool Playing(string name) { return Find(name).GetComponent<AudioSource>().isPlaying; }

	[Fact]
	public void AudioIsOnAtFirstAndTheTogglesSwitchAndStoreIt()
	{
		Menu();
		Assert.Equal(1, PlayerPrefs.GetInt("PLAY_MUSIC"));
		Assert.Equal(1, PlayerPrefs.GetInt("PLAY_SOUNDS"));
		Assert.True(Playing("_MusicTrack"));
		Do("tap SettingsButton", "tap MusicToggle", "tap SoundToggle");
		Assert.False(Playing("_MusicTrack"));
		Assert.False(Global.audioPlaySounds);
		Assert.NotNull(Find("MusicToggleOff"));
		Start();
		Do("wait 2");
		Assert.False(Playing("_MusicTrack"));
		Assert.False(Global.audioPlaySounds);
		Do("tap PlayButton");
		Assert.False(Playing("followingHorde"));
		Start();
		Do("wait 2", "tap SettingsButton", "tap SoundToggle", "tap MusicToggle");
		Assert.True(Playing("_MusicTrack"));
		Do("tap PlayButton");
		Assert.True(Playing("followingHorde"));
		Assert.Equal(1, PlayerPrefs.GetInt("PLAY_MUSIC"));
	}

	[Fact]
	public void AButtonPressesOnReleaseOverIt()
	{
		Menu();
		Do(At("PlayButton"));
		// allowSwipe turns true only once PlayButton is pressed, so here it shows whether play
		// started; touching the button alone starts nothing.
		Assert.False(Global.inputController.allowSwipe);
		Do("touch 10 10", "release");
		Assert.False(Global.inputController.allowSwipe);
		Do(At("PlayButton"), "release");
		Assert.True(Global.inputController.allowSwipe);
	}

	[Fact]
	public void ATouchHeldFromTheScreenBeforePressesNothing()
	{
		Play();
		Spawn("barrier", 3);
		// The barrier 3 units ahead ends the run during the wait, while the touch begun at 320 400
		// stays held through it.
		Do("wait 2", "touch 320 400", "wait 1");
		Assert.NotNull(Find("RestartButton"));
		// That earlier touch moved onto RestartButton and released does not press it; a fresh tap
		// does.
		Do(At("RestartButton"), "release", "wait 0.02");
		Assert.True(SceneEndGame.IsPlayerDead());
		Do("tap RestartButton");
		Assert.False(SceneEndGame.IsPlayerDead());
	}

	[Fact]
	public void SettingsOpenAndCloseAndKeysPressButtons()
	{
		Menu(editor: true);
		Do("tap SettingsButton");
		Assert.NotNull(Find("Settings"));
		Do("tap BackButton", "wait 0.02");
		Assert.Null(Find("Settings"));
		// A key with no binding presses nothing, while Return presses the play button as a tap
		// would.
		Do("keydown None");
		Assert.Null(Find("Settings"));
		Do("keydown Return");
		Assert.True(Global.inputController.allowSwipe);
		Do("keyup Return", "wait 1");
		Do("keydown S");
		Assert.Equal(0, Camera.main.transform.position.x, 0);
		Assert.Null(Find("PlayButton"));
	}

	[Fact]
	public void PauseFreezesTheRunAndTheBackgroundPausesIt()
	{
		Play();
		Do("tap PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Find("PausePrompt"));
		float x = Camera.main.transform.position.x;
		Do("wait 1");
		Assert.Equal(x, Camera.main.transform.position.x);
		Do("tap PauseButton");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("PausePrompt"));
		// Returning from the background leaves the game paused, and from a scale of 0.5 the pause
		// button pauses rather than resumes.
		Do("background", "foreground");
		Assert.Equal(0, Time.timeScale);
		Time.timeScale = 0.5f;
		Do("tap PauseButton");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void InventoryCountsAreSavedAndLoaded()
	{
		Menu();
		InventoryController inventory = Find("Global").GetComponent<InventoryController>();
		inventory.inventory = new[] { new InventoryController.Inventory { itemName = "BOMB", count = 3 } };
		inventory.SaveInventory();
		// The count in memory is zeroed, so the 3 that LoadInventory returns after the relaunch
		// can only come from PlayerPrefs.
		inventory.inventory[0].count = 0;
		Start();
		Assert.Equal(3, PlayerPrefs.GetInt("BOMB_COUNT"));
		inventory.LoadInventory();
		Assert.Equal(3, inventory.inventory[0].count);
	}
}
