/*
 * Plays the Endless scene through the Play helpers and checks the run. Crossing circles counts
 * distance and keeps the record under endless1, while the time scale and sound pitch rise. The
 * wall and the pool take pieces back, and the death and pause screens behave as expected. Restarts
 * reset the run. The last two facts call coloorr and Speeder directly instead of playing.
 */
using UnityEngine;
using Xunit;
using static Play;

public class EndlessTests
{
	/// <summary>
	/// Each crossing to Newest should add one to the distance; the first fact checks that 7
	/// crossings give DISTANCE 7.
	/// </summary>
	static void Cross(int times)
	{
		for (int i = 0; i < times; i++)
			CrossTo(Newest);
	}

	[Fact]
	public void RunGeneratesCirclesCountsDistanceSpeedsUpAndTheWallTakesPiecesBack()
	{
		Start("Endless");
		Wait(0.6f);
		Cross(7);
		Assert.Equal("DISTANCE 7", Text("distance"));
		Assert.Equal("RECORD: 7", Text("record"));
		Assert.Equal(7, PlayerPrefs.GetInt("endless1"));
		// After 7 crossings both the time scale and the pitch must stand at 1.025, checked to 4
		// decimals.
		Assert.Equal(1.025f, Time.timeScale, 4);
		Assert.Equal(1.025f, SoundManager.pitch, 4);
		Assert.Contains("sound Checkpoint", Heard);
		// The wall starts at x -72, as the restart fact shows, so it must have moved more than 12
		// to the right.
		Assert.True(Find("Killer").transform.position.x > -60);
		// With 7 circles crossed, fewer than 8 pieces may stay spawned, so the pool must have
		// taken some back.
		Assert.True(PoolManager.Pools["pool"].Count < 8);
		Assert.True(Find("particles1").GetComponent<ParticleSystem>().isPlaying);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ALowerDistanceKeepsTheRecord()
	{
		Start("Endless");
		PlayerPrefs.SetInt("endless1", 5);
		// The record of 5 set between the two starts must survive the second start, which is given
		// true; a run of 2 then leaves it at 5.
		Start("Endless", true);
		Wait(0.6f);
		Cross(2);
		Assert.Equal("DISTANCE 2", Text("distance"));
		Assert.Equal("RECORD: 5", Text("record"));
		Assert.Equal(5, PlayerPrefs.GetInt("endless1"));
	}

	[Fact]
	public void DeathShowsTheEndScreenAndRestartBeginsANewRun()
	{
		Start("Endless");
		Wait(0.6f);
		Cross(2);
		Tap();
		Until(() => Shown("EndScreen"));
		Assert.Contains("sound Death", Heard);
		Assert.False(Shown("pauseButton"));
		Assert.False(Find("particles1").GetComponent<ParticleSystem>().isPlaying);
		Press("restart");
		Assert.False(Shown("EndScreen"));
		Assert.True(Shown("pauseButton"));
		Assert.Equal("DISTANCE 0", Text("distance"));
		// A restart puts the wall back at -72 and the arena at -26.35.
		Assert.Equal(-72, Find("Killer").transform.position.x);
		Assert.Equal(-26.35f, Find("PlayerArea").transform.position.x, 3);
		Heard.Clear();
		// Two taps after the restart must give no death: Heard then holds only the two crossing
		// sounds.
		Tap();
		Tap();
		Wait(0.6f);
		Cross(2);
		Assert.Equal(new[] { "sound Cross", "sound Cross" }, Heard);
		Assert.Equal("DISTANCE 2", Text("distance"));
	}

	[Fact]
	public void PauseFreezesAndBlocksUntilResumedAndRestartFromPauseBeginsANewRun()
	{
		Start("Endless");
		Wait(0.6f);
		Cross(1);
		Press("pauseButton");
		Assert.True(Shown("PauseMenu"));
		// While paused the time scale is 0, a tap brings no death and the player stays on the side
		// at -4.4.
		Assert.Equal(0, Time.timeScale);
		Tap();
		Assert.Empty(Heard.FindAll(s => s == "sound Death"));
		Assert.Equal(-4.4f, Find("Player").transform.localPosition.y, 3);
		Press("resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseMenu"));
		Press("pauseButton");
		Press("pauseRestart");
		Wait(1.1f);
		Assert.False(Shown("PauseMenu"));
		Assert.False(Shown("EndScreen"));
		Assert.Equal("DISTANCE 0", Text("distance"));
		Heard.Clear();
		Cross(1);
		Assert.Equal(new[] { "sound Cross" }, Heard);
	}

	[Fact]
	public void BackKeyPausesTheRun()
	{
		Start("Endless");
		Wait(0.6f);
		Back();
		Assert.True(Shown("PauseMenu"));
		Assert.False(Shown("pauseButton"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ColourChangeGivesAllFourBackgroundsOneOfTheFourColours()
	{
		Start("Endless");
		coloorr c = Find("colours").GetComponent<coloorr>();
		for (int i = 0; i < 20; i++)
		{
			c.change();
			Color first = c.tk2dBaseSprite.color;
			// Twenty changes give many chances to catch a colour outside the four, and the first
			// and fourth sprites must always match.
			Assert.Contains(first.ToString(), new[] { "RGBA(0.2, 0.2, 0.4, 1)", "RGBA(0.8, 0, 0, 1)", "RGBA(0, 0.4, 0, 1)", "RGBA(0.1, 0.1, 0.5, 1)" });
			Assert.Equal(first, c.tk2dBaseSprite4.color);
		}
	}

	[Fact]
	public void SpeederAnswersWhetherItMaySpeedUp()
	{
		// Needs no scene: a Speeder made on a bare GameObject first allows speeding up.
		var speeder = new GameObject("speeder").AddComponent<Speeder>();
		Assert.True(speeder.GetCanSpeedUp());
		speeder.CanSpeedUp(false);
		Assert.False(speeder.GetCanSpeedUp());
	}
}
