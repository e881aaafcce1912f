/*
 * Drives the menu scene the way a player would, through the Play helpers. Each test presses named
 * buttons and waits, then checks what is shown, sprite names, texts, PlayerPrefs, Engine.scene and
 * the Heard log. Start without keepPrefs wipes PlayerPrefs, and a later load with keepPrefs true
 * keeps values set in between. That is how a test stands in for coming back after a level or an
 * unlock.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	/// <summary>
	/// Loads Main, taps the title, then waits 0.2 seconds so the mode screen can appear.
	/// </summary>
	static void Modes(bool keepPrefs = false)
	{
		Start("Main", keepPrefs);
		Press("title");
		Wait(0.2f);
	}

	// The menu as it opens after a level: at the level picker.
	static void Picker()
	{
		// A "view" of 2 makes the next load open at the picker, so it is set before loading with
		// the prefs kept.
		PlayerPrefs.SetInt("view", 2);
		Start("Main", true);
		Wait(0.1f);
	}

	[Fact]
	public void TitleTapShowsTheModes()
	{
		Modes();
		Assert.True(Shown("Modes"));
		Assert.False(Shown("Logo"));
	}

	[Fact]
	public void ArrowsCycleTheModesBothWays()
	{
		Modes();
		// The modes run endless, classic, drunk: one step right from classic reaches drunk, and
		// two steps left from drunk wrap past classic to endless.
		Press("arrowRight");
		Assert.True(Shown("drunk"));
		Assert.False(Shown("classic"));
		Press("arrowLeft");
		Press("arrowLeft");
		Assert.True(Shown("endless"));
		Assert.False(Shown("classic"));
	}

	[Fact]
	public void LevelPickerOpensAndGoesBack()
	{
		Modes();
		Press("pickLevel");
		Assert.True(Shown("level1"));
		Assert.False(Shown("Modes"));
		Press("back");
		Assert.True(Shown("Modes"));
		Assert.False(Shown("Levels"));
	}

	[Fact]
	public void ViewTwoOpensThePickerOnceThenTheLogo()
	{
		// Clears prefs first, because Picker keeps whatever is stored.
		Start("Main");
		Picker();
		Assert.True(Shown("Levels"));
		Assert.False(Shown("Logo"));
		Start("Main", true);
		Assert.True(Shown("Logo"));
	}

	[Fact]
	public void FirstLevelButtonLoadsLevel1()
	{
		Start("Main");
		Picker();
		Press("level1");
		// The checkpoint sound is logged before the scene load.
		Assert.Equal(new[] { "sound Checkpoint", "scene Level1" }, Heard);
		Assert.Equal("Level1", Engine.scene);
	}

	[Fact]
	public void LockedLevelButtonDoesNothingUntilUnlocked()
	{
		Start("Main");
		Picker();
		Assert.Equal("levelLocked", Sprite("level2"));
		Press("level2");
		Assert.Equal("Main", Engine.scene);
		// A ClassicUnlocked of 2 opens level 2, and the picker is reloaded so the button redraws
		// with the unlocked sprite.
		PlayerPrefs.SetInt("ClassicUnlocked", 2);
		Picker();
		Assert.Equal("level2Menu", Sprite("level2"));
		Press("level2");
		Assert.Equal("Level2", Engine.scene);
	}

	[Fact]
	public void DrunkLevelOpensOnlyAfterTheFirstLevelIsWon()
	{
		Modes();
		Press("arrowRight");
		Press("drunkLevel1");
		Assert.Equal("Main", Engine.scene);
		PlayerPrefs.SetInt("ClassicUnlocked", 2);
		Modes(true);
		Press("arrowRight");
		Wait(0.2f);
		// After the unlock and a 0.2 second wait, the drunk button sits at scale 1.05, checked to
		// three decimal places.
		Assert.Equal(1.05f, Find("drunkLevel1").transform.localScale.x, 3);
		Press("drunkLevel1");
		Assert.Equal("Level1Drunk", Engine.scene);
	}

	[Fact]
	public void EndlessButtonShowsLoadingAndLoadsEndless()
	{
		Modes();
		Press("arrowLeft");
		// The message is sent straight to the button, so the loading screen can be checked before
		// the scene switch, which happens on the next frame.
		Find("endlessButton").SendMessage("IsPressed");
		Assert.True(Shown("loading"));
		Assert.False(Shown("Modes"));
		Engine.Frame();
		Assert.Equal("Endless", Engine.scene);
	}

	[Fact]
	public void MenuShowsTheRecordsOnlyOnceThereAreAny()
	{
		Start("Main");
		PlayerPrefs.SetInt("Best1", 3);
		PlayerPrefs.SetInt("endless1", 12);
		Picker();
		Assert.Equal("3", Text("best1"));
		Assert.Equal("-", Text("best2"));
		// A missing record shows as "-" and is stored as -1, which is not GetInt's default of 0.
		Assert.Equal(-1, PlayerPrefs.GetInt("Best2"));
		Press("back");
		Press("arrowLeft");
		Assert.Equal("12", Text("endlessRecord"));
	}

	[Fact]
	public void SoundButtonTurnsEffectsOffAndOn()
	{
		Start("Main");
		Wait(0.1f);
		Press("sound");
		Assert.Equal("soundButtonOff", Sprite("sound"));
		// Muting is kept in prefs as -1. The reload below still comes up muted, even though Start
		// unmutes effects.
		Assert.Equal(-1, PlayerPrefs.GetInt("sfx"));
		Assert.True(SoundManager.sfxMuted);
		Start("Main", true);
		Wait(0.1f);
		Assert.True(SoundManager.sfxMuted);
		Press("sound");
		Assert.Equal("soundButton", Sprite("sound"));
		Assert.False(SoundManager.sfxMuted);
	}

	[Fact]
	public void MusicButtonAndCheckKeepTheMusicSetting()
	{
		Start("Main");
		Wait(0.1f);
		Press("music");
		Assert.Equal("musicButtonOff", Sprite("music"));
		Assert.True(SoundManager.musicMuted);
		// Unmutes in code only, so the muted state after the reload can only come from the stored
		// setting.
		SoundManager.MuteMusic(false);
		Start("Main", true);
		Engine.Frame();
		Assert.True(SoundManager.musicMuted);
		Press("music");
		Assert.False(SoundManager.musicMuted);
	}

	[Fact]
	public void CreditsComeInWithTheCameraAndGoOutByButtonOrBackKey()
	{
		Start("Main");
		Wait(0.1f);
		Press("creditsButton");
		Wait(1);
		Assert.True(Shown("creditsText"));
		Assert.False(Shown("Buttons"));
		// The camera moves down to y -20 for the credits and returns to 0.
		Assert.Equal(-20, Find("Main Camera").transform.position.y, 3);
		Press("creditsBack");
		Wait(1);
		Assert.True(Shown("Buttons"));
		Assert.Equal(0, Find("Main Camera").transform.position.y, 3);
		Press("creditsButton");
		// Escape closes the credits at once, without waiting for the camera.
		Back();
		Assert.True(Shown("Buttons"));
		Assert.False(Shown("Credits"));
	}

	[Fact]
	public void FacebookButtonOpensThePage()
	{
		Start("Main");
		Press("facebook");
		Assert.Equal(new[] { "url https://www.facebook.com/examplegamestudio" }, Heard);
	}

	[Fact]
	public void BackKeyShowsTheExitScreenAndQuitQuits()
	{
		Start("Main");
		Wait(0.1f);
		Back();
		Assert.True(Shown("quit"));
		Assert.False(Shown("backKey"));
		Press("quit");
		Assert.Equal(new[] { "quit" }, Heard);
	}

	[Fact]
	public void FirstRunSeedsPrefsWithoutOverwritingUnlocks()
	{
		Start("Main");
		// A first run seeds ClassicUnlocked with 1 and mouse with 0, and sets 60 frames per
		// second. Reloading below leaves an unlock of 3 as it is.
		Assert.Equal(1, PlayerPrefs.GetInt("ClassicUnlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("mouse"));
		Assert.True(PlayerPrefs.HasKey("mouse"));
		Assert.Equal(60, Application.targetFrameRate);
		PlayerPrefs.SetInt("ClassicUnlocked", 3);
		Start("Main", true);
		Assert.Equal(3, PlayerPrefs.GetInt("ClassicUnlocked"));
		// The Reset scene clears the stored unlocks within one frame.
		Start("Reset", true);
		Engine.Frame();
		Assert.False(PlayerPrefs.HasKey("ClassicUnlocked"));
	}
}
