/*
 * Static helpers that tests call to run scenes, with state shared across tests: the Heard log,
 * PlayerPrefs and Engine. Because of that shared state, parallel test runs are turned off.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as a person would: loads one, taps, presses, waits, and hears what
// the game says.
public static class Play
{
	/// <summary>
	/// Holds everything Engine.Log reports after the last Start. Tests compare the whole list.
	/// </summary>
	public static readonly List<string> Heard = new List<string>();

	/// <summary>
	/// Registers the scenes before any helper can load one.
	/// </summary>
	static Play() { Scenes.Register(); }

	public static void Start(string scene, bool keepPrefs = false)
	{
		if (!keepPrefs)
			PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		// Time scale and effect muting are reset on every start, so a muted state after loading
		// comes from the scene.
		SoundManager.MuteSFX(false);
		Engine.Log = Heard.Add;
		Engine.Load(scene);
		// Cleared after loading, so messages and errors from the load itself don't count.
		Heard.Clear();
		Engine.Errors.Clear();
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	public static string Sprite(string name) { return Find(name).GetComponent<tk2dBaseSprite>().spriteName; }
	public static bool Shown(string name) { return Find(name) != null; }
	/// <summary>
	/// Fails the test, naming the button, when Scenes.Press reports it could not press it.
	/// </summary>
	public static void Press(string name) { Assert.True(Scenes.Press(name), name + " is not shown"); }
	public static void Tap(float x = 240, float y = 400) { Scenes.Tap(new Vector2(x, y)); }
	public static void Back() { Engine.Key(KeyCode.Escape); Engine.Frame(); }
	public static void Wait(float seconds) { Engine.Wait(seconds); }
	public static Vector3 Player { get { return Find("Player").transform.position; } }

	public static float Distance(string name) { return (Player - Find(name).transform.position).magnitude; }
	public static Transform Newest { get { SpawnPool pool = PoolManager.Pools["pool"]; return pool[pool.Count - 1].Find("circle"); } }

	public static void Until(Func<bool> condition, float seconds = 5)
	{
		// Runs at most seconds times 60 frames (300 by default), stopping as soon as the condition
		// holds. On failure, the message lists what was heard and logged as errors.
		for (int i = 0; i < seconds * 60 && !condition(); i++)
			Engine.Frame();
		Assert.True(condition(), string.Join(", ", Heard) + string.Join(", ", Engine.Errors));
	}

	// Rides on until the circle is within reach, then taps to cross onto it; what the player
	// touches there counts in the next frame.
	public static void CrossTo(string circle) { CrossTo(Find(circle).transform); }

	public static void CrossTo(Transform circle)
	{
		// 6.2 is the reach at which a tap crosses over.
		Until(() => (Player - circle.position).magnitude < 6.2f);
		Tap();
		Engine.Frame();
	}

	public static T Field<T>(object o, string name)
	{
		// Reads an instance field by name through reflection, public or not.
		return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}
}
