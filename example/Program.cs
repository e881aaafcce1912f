using System;
using System.Globalization;
using UnityEngine;

// The start: does the engine's part for the game's scripts. Keeps the prefs in prefs.txt, registers
// the scenes, loads one (default Main), runs its first frame and reads commands from standard input,
// one a line, until its end or quit: tap [X Y], press NAME, back, wait SECONDS, show.
public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.KeepIn("prefs.txt");
		Scenes.Register();
		Engine.Log = Console.WriteLine;
		Engine.Load(args.Length > 0 ? args[0] : "Main");
		Engine.Frame();
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0 || word[0].StartsWith("#"))
				continue;
			switch (word[0])
			{
				case "tap":
					Scenes.Tap(word.Length > 2 ? new Vector2(Number(word[1]), Number(word[2])) : new Vector2(Screen.width / 2f, Screen.height / 2f));
					break;
				case "press":
					if (!Scenes.Press(word[1]))
						Console.WriteLine("no active object " + word[1]);
					break;
				case "back":
					Engine.Key(KeyCode.Escape);
					Engine.Frame();
					break;
				case "wait":
					Engine.Wait(Number(word[1]));
					break;
				case "show":
					Show();
					break;
				default:
					Console.WriteLine("unknown command " + word[0]);
					break;
			}
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Show()
	{
		Console.WriteLine("scene " + Engine.scene);
		foreach (GameObject g in Engine.ActiveObjects)
		{
			string path = g.name;
			for (Transform t = g.transform.parent; t != null; t = t.parent)
				path = t.name + "/" + path;
			TextMesh text = g.GetComponent<TextMesh>();
			tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
			Collider collider = g.GetComponent<Collider>();
			Renderer renderer = g.GetComponent<Renderer>();
			string colour = sprite != null && !sprite.color.Equals(new Color(1, 1, 1, 1)) ? " " + sprite.color
				: renderer != null && renderer.material.HasProperty("_TintColor") ? " " + renderer.material.GetColor("_TintColor") : "";
			Console.WriteLine("  " + path + " " + g.transform.position + (text != null ? " \"" + text.text + "\"" : "") + (sprite != null ? " [" + sprite.spriteName + "]" : "") + colour
				+ (g.tag != "Untagged" ? " tag " + g.tag : "") + (collider != null && !collider.enabled ? " (collider off)" : ""));
		}
	}
}
