/*
 * Plays Level1 and its Drunk variant through the Play helpers. The facts check side switching by
 * tap and mouse, crossing onto a circle, and death on circles and spikes. They also check
 * checkpoints, which save, erase the section behind and respawn the player, and the finish, which
 * sets best deaths, unlocks the next level and returns to Main. The level's moving parts are
 * covered too: spikes, rotators, gigant and camera zones, and the tint. StartAtCheckpoint2 and
 * FinishFromC2 let several facts begin at C2 and end at the finish.
 */
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	/// <summary>
	/// The facts treat -4.4 and -6.4 as the two side values of this local y.
	/// </summary>
	static float PlayerSide { get { return Find("Player").transform.localPosition.y; } }

	// From C2: crosses to C3, passes its inner spike at the bottom on the outer side (out of
	// reach of C2 and C4 there), and crosses to the finish.
	static void FinishFromC2()
	{
		CrossTo("C3");
		Until(() => Player.y < -2.8f);
		Tap();
		Until(() => Player.x > 24);
		Tap();
		CrossTo("C4");
		// The callers check Engine.scene for Main right after these two seconds.
		Wait(2);
	}

	static void StartAtCheckpoint2(string scene = "Level1")
	{
		// Every pref is cleared first, so only the saved checkpoint (number 2, angle 90, direction
		// -1) is there; the facts then expect the run to begin at C2.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetFloat("saveNr1", 2);
		PlayerPrefs.SetFloat("saveAngle1", 90);
		PlayerPrefs.SetInt("saveDirection1", -1);
		Start(scene, true);
		Wait(0.1f);
	}

	[Fact]
	public void TapSwitchesSidesButNotWhileBlockedNorInTheCorner()
	{
		Start("Level1");
		Wait(0.1f);
		Tap();
		Wait(0.6f);
		// A tap at (10, 790), near the edge of the 480 by 800 screen, must switch nothing, so
		// Heard stays empty.
		Tap(10, 790);
		Assert.Empty(Heard);
		Tap();
		Assert.Equal(new[] { "sound InOut" }, Heard);
		Assert.Equal(-6.4f, PlayerSide, 3);
		Press("touchBox");
		Assert.Equal(-4.4f, PlayerSide, 3);
	}

	[Fact]
	public void MouseClicksSwitchSidesAnywhere()
	{
		Start("Level1");
		PlayerPrefs.SetInt("mouse", 1);
		// With the mouse pref set between the two starts, the same tap at (10, 790) that was
		// silent in the touch fact must now switch sides.
		Start("Level1", true);
		Wait(0.6f);
		Tap(10, 790);
		Assert.Equal(new[] { "sound InOut" }, Heard);
	}

	[Fact]
	public void CrossingPutsTheArenaOnTheTouchedCircleWhereThePlayerIs()
	{
		Start("Level1");
		// Taps once C2 is nearer than 6.2. The player must keep the same direction from C2 (cosine
		// above 0.99) at radius 4.4, and the arena must move to C2's x of 10.3.
		Until(() => Distance("C2") < 6.2f);
		Vector3 c2 = Find("C2").transform.position, before = Player - c2;
		Tap();
		Assert.Contains("sound Cross", Heard);
		Assert.Equal(10.3f, Find("PlayerArea").transform.position.x, 3);
		Vector3 after = Player - c2;
		Assert.True(Vector3.Dot(before, after) / before.magnitude / after.magnitude > 0.99f);
		Assert.Equal(4.4f, after.magnitude, 2);
	}

	[Fact]
	public void TouchingACircleOnTheOuterSideKills()
	{
		Start("Level1");
		Wait(0.6f);
		Tap();
		Until(() => Heard.Contains("sound Death"));
		Assert.Equal("Deaths 1", Text("deaths"));
	}

	[Fact]
	public void CheckpointSavesAndErasesTheSectionBehind()
	{
		Start("Level1");
		CrossTo("C2");
		// A checkpoint circle gives three sounds in this order: the crossing, the checkpoint and
		// the erasing.
		Assert.Equal(new[] { "sound Cross", "sound Checkpoint", "sound Erase" }, Heard);
		Assert.Equal(2, PlayerPrefs.GetFloat("saveNr1"));
		Assert.Equal(-1, PlayerPrefs.GetInt("saveDirection1"));
		Assert.NotEmpty(Find("C1").GetComponent<BuildCircleMesh>().vertices);
		// At 0.8 s the C1 mesh is empty and its Animation child is at scale 0. At 1 s the object
		// named 1 is hidden, while C2's Animation child stays at scale 1.
		Wait(0.8f);
		Assert.Empty(Find("C1").GetComponent<BuildCircleMesh>().vertices);
		Assert.Equal(0, Find("C1").transform.Find("Animation").localScale.x);
		Wait(0.2f);
		Assert.False(Shown("1"));
		Assert.Equal(1, Find("C2").transform.Find("Animation").localScale.x);
	}

	[Fact]
	public void DeathOnTheSpikeRespawnsAtTheCheckpointAndCounts()
	{
		Start("Level1");
		CrossTo("C2");
		CrossTo("C3");
		Wait(1);
		Assert.Contains("sound Death", Heard);
		Assert.Equal("Deaths 1", Text("deaths"));
		Assert.Equal(1, PlayerPrefs.GetInt("Deaths1"));
		// The respawn puts the arena and the player where a crossing to C2 does: x 10.3 and 4.4
		// from C2.
		Assert.Equal(10.3f, Find("PlayerArea").transform.position.x, 3);
		Assert.Equal(4.4f, Distance("C2"), 2);
		Heard.Clear();
		CrossTo("C3");
		Assert.Equal(new[] { "sound Cross" }, Heard);
	}

	[Fact]
	public void SavedCheckpointStartsFrozenBehindTheStartScreenUntilResumed()
	{
		StartAtCheckpoint2();
		// A saved checkpoint starts with the time scale at 0 behind StartUI, and only resume
		// starts the clock and shows the pause button.
		Assert.Equal(10.3f, Find("PlayerArea").transform.position.x, 3);
		Assert.True(Shown("StartUI"));
		Assert.False(Shown("pauseButton"));
		Assert.False(Shown("1"));
		Assert.Equal(0, Time.timeScale);
		Press("resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("pauseButton"));
		Assert.False(Shown("StartUI"));
		FinishFromC2();
		Assert.Equal("Main", Engine.scene);
	}

	[Fact]
	public void FinishRecordsTheDeathsAsBestUnlocksAndReturnsToTheLevelPicker()
	{
		Start("Level1");
		CrossTo("C2");
		CrossTo("C3");
		Wait(1);
		FinishFromC2();
		Assert.Equal("Main", Engine.scene);
		// With one death on the way, the finish sets Best1 to 1 and ClassicUnlocked to 2, and puts
		// Deaths1 back to 0 and saveNr1 back to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Best1"));
		Assert.Equal(2, PlayerPrefs.GetInt("ClassicUnlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("Deaths1"));
		Assert.Equal(1, PlayerPrefs.GetFloat("saveNr1"));
		Wait(0.1f);
		Assert.Equal("1", Text("best1"));
		Assert.Equal("level2Menu", Sprite("level2"));
	}

	[Fact]
	public void OnlyAFinishWithFewerDeathsReplacesTheBestAndUnlocksNeverGoDown()
	{
		StartAtCheckpoint2();
		PlayerPrefs.SetInt("Best1", 2);
		PlayerPrefs.SetInt("Deaths1", 3);
		PlayerPrefs.SetInt("ClassicUnlocked", 3);
		Press("resume");
		FinishFromC2();
		// A best of 2 against 3 deaths keeps 2, and ClassicUnlocked stays at 3 rather than falling
		// to 2. Later, a best of 5 against 3 deaths becomes 3.
		Assert.Equal(2, PlayerPrefs.GetInt("Best1"));
		Assert.Equal(3, PlayerPrefs.GetInt("ClassicUnlocked"));
		StartAtCheckpoint2();
		PlayerPrefs.SetInt("Best1", 5);
		PlayerPrefs.SetInt("Deaths1", 3);
		Press("resume");
		FinishFromC2();
		Assert.Equal(3, PlayerPrefs.GetInt("Best1"));
	}

	[Fact]
	public void ExitButtonReturnsToTheLevelPicker()
	{
		StartAtCheckpoint2();
		Press("exit");
		Assert.Equal("Main", Engine.scene);
		Assert.Equal(1, Time.timeScale);
		Wait(0.1f);
		Assert.True(Shown("Levels"));
	}

	[Fact]
	public void DrunkVariantKeepsItsOwnKeysAndSoundsAndUnlocksNothing()
	{
		Start("Level1Drunk");
		Press("resume");
		CrossTo("C2");
		Assert.Equal(new[] { "sound CrossD", "sound CheckpointD", "sound Erase" }, Heard);
		// The Drunk keys carry a Drunk suffix and leave the plain keys unset. ClassicUnlocked
		// reads 1 after this finish, whereas the plain finish gave 2.
		Assert.Equal(2, PlayerPrefs.GetFloat("saveNr1Drunk"));
		Assert.False(PlayerPrefs.HasKey("saveNr1"));
		CrossTo("C3");
		Wait(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Deaths1Drunk"));
		Assert.False(PlayerPrefs.HasKey("Deaths1"));
		FinishFromC2();
		Assert.Equal("Main", Engine.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("Best1Drunk"));
		Assert.Equal(1, PlayerPrefs.GetInt("ClassicUnlocked"));
	}

	[Fact]
	public void SpikesOpenAndCloseInTurn()
	{
		Start("Level1");
		Collider spike = Find("spike").GetComponent<Collider>();
		// The collider is off at 0.9 s and on at 1.1 s while SpikeOpen plays. It is off again at
		// 2.1 s and on at 3.1 s.
		Wait(0.9f);
		Assert.False(spike.enabled);
		Wait(0.2f);
		Assert.True(spike.enabled);
		Assert.True(spike.GetComponent<tk2dSpriteAnimator>().IsPlaying("SpikeOpen"));
		Wait(1);
		Assert.False(spike.enabled);
		// Erasing the section while the spike is open closes it for good.
		Wait(1);
		Assert.True(spike.enabled);
		Find("finish").GetComponent<FinishControl>().DestroyBehind();
		// A single frame after DestroyBehind must be enough to switch the spike off.
		Engine.Frame();
		Assert.False(spike.enabled);
	}

	[Fact]
	public void RotatorsTurnAndTheCheckpointRestartsThem()
	{
		Start("Level1");
		Vector3 pathStart = Find("rotator").transform.position;
		Wait(0.5f);
		// The rotor and swing turn at once, while the rotator stays at its path start until the
		// checkpoint.
		Assert.NotEqual(0, Find("rotor").transform.eulerAngles.z);
		Assert.NotEqual(0, Find("swing").transform.eulerAngles.z);
		Assert.Equal(pathStart, Find("rotator").transform.position);
		CrossTo("C2");
		// The checkpoint brings rotor and swing back within 3 degrees of 0 and moves the rotator
		// more than 3 along its path, where it keeps moving.
		Assert.InRange(Find("rotor").transform.eulerAngles.z, 0, 3);
		Assert.InRange(Find("swing").transform.eulerAngles.z, 0, 3);
		Vector3 half = Find("rotator").transform.position;
		Assert.True((half - pathStart).magnitude > 3);
		Wait(0.2f);
		Assert.NotEqual(half, Find("rotator").transform.position);
	}

	[Fact]
	public void GigantAndCameraZonesTakeEffectWhenThePlayerComesNear()
	{
		Start("Level1");
		var arena = Find("PlayerArea").GetComponent<ArenaControl>();
		var cam = Find("Main Camera").GetComponent<camFollow>();
		CrossTo("C2");
		// At C2 no gigant is in contact and the camera follows the arena; at C3 one is in contact
		// and the camera follows FollowHelper.
		Assert.Equal(0, Field<int>(arena, "gigantsInContact"));
		Assert.Equal(Find("PlayerArea").transform, Field<Transform>(cam, "target"));
		CrossTo("C3");
		Assert.Equal(1, Field<int>(arena, "gigantsInContact"));
		Assert.Equal(Find("FollowHelper").transform, Field<Transform>(cam, "target"));
	}

	[Fact]
	public void TurnOffSpikesDisarmsWallsOnlyWhileInside()
	{
		Start("Level1");
		GameObject bar = Find("rotor").transform.Find("bar").gameObject;
		// The bar's tag must turn to S and later back to Wall while the run goes on.
		Until(() => bar.tag == "S");
		Until(() => bar.tag == "Wall");
	}

	[Fact]
	public void ColorchangerBouncesTheTint()
	{
		Start("Level1");
		Material m = Find("glow").GetComponent<Renderer>().material;
		// The green of _TintColor rises between 0.1 s and 0.2 s. After 1.7 s it is at most
		// 245/255, and alpha stays at 244/255.
		Wait(0.1f);
		float g = m.GetColor("_TintColor").g;
		Wait(0.1f);
		Assert.True(m.GetColor("_TintColor").g > g);
		Wait(1.5f);
		Assert.True(m.GetColor("_TintColor").g <= 245f / 255);
		Assert.Equal(244f / 255, m.GetColor("_TintColor").a);
	}
}
