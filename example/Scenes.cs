using System;
using UnityEngine;

// The game's scenes, built in code from the scripts of src/ with the names that they look up,
// in place of the engine's scene files (which are not here). Also the two inputs a player gives:
// a tap on the screen and a press of a UI button.
public static class Scenes
{
	public static void Register()
	{
		Application.platform = RuntimePlatform.Android;
		Engine.Register("Main", Menu);
		Engine.Register("Level1", () => Level(1, false));
		Engine.Register("Level2", () => Level(2, false));
		Engine.Register("Level1Drunk", () => Level(1, true));
		Engine.Register("Endless", Endless);
		Engine.Register("Reset", () => Obj("resetAllPrefs").AddComponent<resetAllPrefs>());
	}

	// One touch and mouse click, then one frame.
	public static void Tap(Vector2 position)
	{
		Engine.Tap(position);
		Engine.Frame();
	}

	// A press of the UI kit's button on the active object: the messages it sends, then one frame.
	public static bool Press(string name)
	{
		GameObject button = GameObject.Find(name);
		if (button == null)
			return false;
		button.SendMessage("IsPressed");
		button.SendMessage("OnClicked");
		button.SendMessage("Pressed");
		Engine.Frame();
		return true;
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.SetActive(active);
		return g;
	}

	static T Add<T>(GameObject g, Action<T> set = null) where T : Component
	{
		T c = g.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	static GameObject Text(string name, GameObject parent, float x, float y, string text, bool active = true)
	{
		GameObject g = Obj(name, parent, x, y, active);
		Add<TextMesh>(g).text = text;
		return g;
	}

	static GameObject Sprite(string name, GameObject parent, float x, float y, string sprite, bool active = true)
	{
		GameObject g = Obj(name, parent, x, y, active);
		Add<tk2dBaseSprite>(g).SetSprite(sprite);
		return g;
	}

	static SphereCollider Collider(GameObject g, float radius)
	{
		SphereCollider c = Add<SphereCollider>(g);
		c.radius = radius;
		return c;
	}

	// A circle of radius r; the player touches it within r of its centre.
	static GameObject Circle(string name, GameObject parent, float x, float y, float r)
	{
		GameObject g = Obj(name, parent, x, y, tag: "Circle");
		Add<Circle>(g).r = r;
		Collider(g, r);
		Add<BuildCircleMesh>(g);
		return g;
	}

	// A killing spike (0.4 across) with the sprite animator that opens and closes it.
	static GameObject Spike(string name, GameObject parent, float x, float y, bool open)
	{
		GameObject g = Obj(name, parent, x, y, tag: "Wall");
		Collider(g, 0.4f).enabled = open;
		Add<tk2dSpriteAnimator>(g);
		Add<SpikeControl>(g);
		return g;
	}

	static void Menu()
	{
		GameObject cam = Obj("Main Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		AnimationState credits = Add<Animation>(cam)["credits"];
		credits.from = new Vector3(0, 0, -10);
		credits.to = new Vector3(0, -20, -10);
		Add<SetPlayerPrefs>(Obj("SetPlayerPrefs"));
		Add<isMouse>(Obj("isMouse"));
		Add<SetFps>(Obj("SetFps"));
		Add<musicCheck>(Obj("musicCheck"));
		GameObject loadingScreen = Obj("loading", active: false);
		Add<loading>(loadingScreen);

		GameObject logo = Obj("Logo"), modes = Obj("Modes", active: false), levels = Obj("Levels", active: false);
		Add<ViewsControl>(Obj("ViewsControl"), v => { v.viewLogo = logo; v.viewLevels = levels; v.viewModes = modes; });
		Add<TapButton>(Sprite("title", logo, 0, 0, "tapToStart")).modes = modes;

		ModeSelector selector = Add<ModeSelector>(Obj("ModeSelector", modes));
		selector.mode1 = Obj("classic", modes);
		selector.mode2 = Obj("drunk", modes, active: false);
		selector.mode3 = Obj("endless", modes, active: false);
		Add<Arrow>(Sprite("arrowLeft", modes, -4, 0, "arrow"), a => { a.left = true; a.ModeSelector = selector; });
		Add<Arrow>(Sprite("arrowRight", modes, 4, 0, "arrow")).ModeSelector = selector;
		Add<ShowPickLevel>(Sprite("pickLevel", selector.mode1, 0, 0, "classicMode")).pickLevel = levels;
		Add<loalevelEndless>(Sprite("drunkLevel1", selector.mode2, 0, 0, "drunkMode"), l => { l.levelName = "Level1Drunk"; l.levelNr = 1; l.help = "drunk"; l.unblockHelp = 1; l.loading = loadingScreen; l.pickLevel = modes; });
		Add<StartLevel>(Sprite("endlessButton", selector.mode3, 0, 0, "endlessMode"), s => { s.levelToStart = "Endless"; s.loading = loadingScreen; s.pickLevel = modes; });
		Add<besMenuEndless>(Text("endlessRecord", selector.mode3, 0, -2, "-"));

		Add<loadLevelName>(Sprite("level1", levels, -2, 0, "level1Menu"), l => { l.levelName = "Level1"; l.levelNr = 1; l.loading = loadingScreen; l.pickLevel = levels; });
		Add<LevelButtonControl>(Sprite("level2", levels, 2, 0, "levelLocked")).levelNr = 2;
		Add<besMenu>(Text("best1", levels, -2, -2, "-")).wNrString = "1";
		Add<besMenu>(Text("best2", levels, 2, -2, "-")).wNrString = "2";
		Add<BackToModes>(Sprite("back", levels, 0, -4, "back"), b => { b.viewLevels = levels; b.viewModes = modes; });

		GameObject buttons = Obj("Buttons", null, 0, -6), creditsScreen = Obj("Credits", null, 0, -20, false);
		Add<SoundButtonControl>(Sprite("sound", buttons, -4, 0, ""));
		Add<musicControl>(Sprite("music", buttons, -2, 0, ""));
		GameObject creditsButton = Sprite("creditsButton", buttons, 0, 0, "credits"), creditsBack = Sprite("creditsBack", creditsScreen, 0, 0, "back");
		Add<enterCredits>(creditsButton, e => { e.c = buttons; e.m = creditsScreen; });
		Add<mainButtonControll>(creditsButton).animationName = "credits";
		Add<facebookbutton>(Sprite("facebook", buttons, 2, 0, "facebook"));
		Add<hiScoresButton>(Sprite("hiScores", buttons, 4, 0, "hiScores"));
		Text("creditsText", creditsScreen, 0, 2, "Credits");
		Add<exitCredits>(creditsBack, e => { e.c = creditsScreen; e.m = buttons; });
		Add<mainButtonControll>(creditsBack, m => { m.animationName = "credits"; m.back = true; });

		GameObject exitScreen = Obj("ExitScreen", active: false);
		Add<quitApp>(Sprite("quit", exitScreen, 0, 0, "quit"));
		Add<BackButton>(Obj("backKey")).exitScreen = exitScreen;
	}

	// Level1, Level2 and the drunk variant: circles of radius 5, 10.3 apart on the x axis.
	// Section "1": C1 (0, 0) with checkpoint 1. Section "2": C2 (10.3, 0) with checkpoint 2, and
	// hazards above it. C3 (20.6, 0) with a fixed inner spike at its bottom. C4 (30.9, 0) with the
	// finish.
	static void Level(int world, bool drunk)
	{
		GameObject arena = Obj("PlayerArea");
		Transform helper = Player<PlayerControl>(arena);
		Add<ArenaControl>(arena, a => { a.worldNrString = world.ToString(); a.drunk = drunk; a.choosenDirection = 1; });

		GameObject cam = Obj("Main Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		Add<BasicCamSetup>(cam).target = arena.transform;
		Add<camFollow>(cam, c => { c.arena = arena.transform; c.player = helper; });
		Add<GetEvents>(Sprite("touchBox", null, -8, 12, "touch"));
		Add<deathsControl>(Text("deaths", null, 0, 12, ""), d => d.drunk = drunk);
		Add<BestScoreControl>(Text("best", null, 6, 12, ""), b => b.drunk = drunk);

		GameObject level = Obj("Level"), loadingScreen = Obj("loading", active: false);
		Add<loading>(loadingScreen);
		GameObject pauseButton = Sprite("pauseButton", null, 8, 12, "pause");
		GameObject startUi = Obj("StartUI");
		Add<StartUiControl>(startUi).pauseButton = pauseButton;
		Add<BeginResumeButton>(Sprite("resume", startUi, 0, 1, "resume"), b => { b.beginPauseMenu = startUi; b.pauseButton = pauseButton; });
		Add<ExitButton>(Sprite("exit", startUi, 0, -1, "exit"), e => { e.pauseMenu = startUi; e.loading = loadingScreen; e.level = level; e.player = arena; e.pauseButton = pauseButton; });

		GameObject section1 = Obj("1", level), section2 = Obj("2", level);
		Add<LevelChildrenControl>(section1, l => { l.nr = 1; l.drunk = drunk; });
		Add<LevelChildrenControl>(section2, l => { l.nr = 2; l.drunk = drunk; });
		Checkpoint(Circle("C1", section1, 0, 0, 5), 1, drunk);
		GameObject c2 = Circle("C2", section2, 10.3f, 0, 5);
		Checkpoint(c2, 2, drunk);

		// Hazards of section 2, off the way: outer spikes at the top of C2 that open and close,
		// a rotor, a swing and a rotator on a path, with a TurnOffSpikes area on the rotor's
		// sweep.
		GameObject spikes = Obj("spikes", c2);
		spikes.transform.eulerAngles = new Vector3(0, 0, 180);
		Add<OpenCloseSpikes>(spikes);
		Spike("spike", spikes, 0, -6.4f, false);
		GameObject rotor = Obj("rotor", section2, 4, 14);
		Add<RotateMe>(rotor);
		Collider(Obj("bar", rotor, 2, 0, tag: "Wall"), 0.5f);
		Collider(Add<TurnOffSpikes>(Obj("turnOffSpikes", section2, 4, 16)).gameObject, 0.5f);
		GameObject swing = Obj("swing", section2, 10, 14);
		Add<RotateVibro>(swing);
		Collider(Obj("bar", swing, 0, -2, tag: "Wall"), 0.5f);
		GameObject path = Obj("path", section2, 16, 14);
		Add<PathAnimator>(path).points = new[] { new Vector3(16, 14), new Vector3(20, 14), new Vector3(20, 18) };
		GameObject rotator = Obj("rotator", path, tag: "Wall");
		Add<rotateRotator>(rotator, r => { r.path = path; r.positionOnPath = 0.5f; });
		Collider(rotator, 0.5f);
		Add<pathControl>(Obj("pathControl", section2, 16, 12)).patha = path;
		Add<ExternalControlExampleJS>(Obj("pathButtons", section2, 16, 12)).patha = path;

		GameObject c3 = Circle("C3", null, 20.6f, 0, 5), inside = Obj("insideSpike", c3);
		Add<InsideSpike>(inside);
		Add<SetSpikeY>(Spike("Spike", inside, 0, 0, true));
		Add<SetRadius>(Obj("radius", c3)).gameObject.AddComponent<SphereCollider>();
		Add<SetRadiusForGigant>(Obj("gigant", c3)).gameObject.AddComponent<SphereCollider>();
		Collider(Add<ChangeFollow>(Obj("followPlayer", c3)).gameObject, 5);

		GameObject c4 = Circle("C4", level, 30.9f, 0, 5);
		Collider(Add<FinishControl>(Obj("finish", c4), f => { f.saveNr = 3; f.drunk = drunk; }).gameObject, 4);
		Add<SaveAnimation>(Obj("Animation", c4));
		Collider(Add<ChangeFollow>(Obj("followArena", c4), f => f.followArena = true).gameObject, 5);

		Add<Colorchanger>(Obj("glow", level, 15, -8)).gameObject.AddComponent<Renderer>();
		Add<orderr>(Sprite("title", level, 15, 8, "level" + world)).gameObject.AddComponent<Renderer>();
		Add<turnOn>(Obj("turnOn", level)).e = Text("hint", level, 0, 8, "tap to switch sides", false);
		Add<GizmosOn>(Obj("marker", level, 0, -8));
	}

	// Endless: the first circle (radius 5) at (-26.35, 0). Each piece is spawned 0.1 right of the
	// circle that the player crosses onto and slides in from above or below; its circle (radius
	// 5) touches that one, 10.3 further right. The killer wall (edge 20 right of its centre)
	// starts at -72 and follows.
	static void Endless()
	{
		GameObject arena = Obj("PlayerArea", null, -26.35f, 0);
		Transform helper = Player<PlayerControlEndless>(arena);

		GameObject cam = Obj("Main Camera");
		cam.transform.position = new Vector3(-26.35f, 0, -10);
		Add<BasicCamSetupEndless>(cam).target = arena.transform;
		Add<camFollow>(cam, c => { c.arena = arena.transform; c.player = helper; });
		Add<bgEndlessAntiRot>(Obj("background")).cam = cam.transform;
		bestControl best = Add<bestControl>(Text("record", null, 0, 12, ""));
		distControl distance = Add<distControl>(Text("distance", null, -6, 12, ""), d => d.bestControl = best);

		GameObject killer = Obj("Killer", null, -72, 0, tag: "Wall");
		Collider(killer, 20);
		KillerControl killerControl = Add<KillerControl>(killer);
		DoParticles particles = Add<DoParticles>(killer, d => { d.part1 = Add<ParticleSystem>(Obj("particles1", killer, 20, 0)); d.part2 = Add<ParticleSystem>(Obj("particles2", killer, 20, 0)); });
		GameObject colours = Obj("colours");
		coloorr colour = Add<coloorr>(colours, c => { c.tk2dBaseSprite = Bg(colours, 1); c.tk2dBaseSprite2 = Bg(colours, 2); c.tk2dBaseSprite3 = Bg(colours, 3); c.tk2dBaseSprite4 = Bg(colours, 4); });

		Add<SpawnPool>(Obj("pool"));
		Transform first = Circle("firstCircle", null, -26.35f, 0, 5).transform;
		Add<ArenaControlEndless>(arena, a =>
		{
			a.firstCircle = first;
			a.genCircle1 = Piece("genCircle1", false, true);
			a.genSpeedUp = Piece("genSpeedUp", false, false);
			a.genSpeedUp.gameObject.AddComponent<Speeder>();
			a.balls = new[] { Piece("ball", false, false), Piece("ballRotor", false, true) };
			a.balls2 = new[] { Piece("ball2", false, false), Piece("ballSpikes", true, false) };
			a.ballsGen = new[] { Piece("ballGen", true, true) };
			a.distControl = distance;
			a.killer = killerControl;
			a.doPart = particles;
			a.c = colour;
		});

		GameObject pauseButton = Sprite("pauseButton", null, 8, 12, "pause"), pauseMenu = Obj("PauseMenu", active: false), endScreen = Obj("EndScreen", active: false);
		restartEndlessGen re = Add<restartEndlessGen>(Obj("restartGen"), r => { r.pauseMenu = pauseMenu; r.endScreen = endScreen; r.pauseButton = pauseButton; r.pauseButton2 = pauseButton; });
		Add<pauseButtonEndless>(pauseButton).pauseMenu = pauseMenu;
		Add<resumeButtonEndless>(Sprite("resume", pauseMenu, 0, 1, "resume"), r => { r.pauseMenu = pauseMenu; r.pauseButton = pauseButton; });
		Add<restartEndlessPause>(Sprite("pauseRestart", pauseMenu, 0, -1, "restart"), r => { r.pause = true; r.re = re; r.pauseMenu = pauseMenu; r.pauseButton = endScreen; });
		Text("gameOver", endScreen, 0, 2, "GAME OVER");
		Add<restartEndlessPause>(Sprite("restart", endScreen, 0, 0, "restart")).re = re;
	}

	static tk2dBaseSprite Bg(GameObject parent, int n)
	{
		return Sprite("bg" + n, parent, 0, 0, "background").GetComponent<tk2dBaseSprite>();
	}

	// A pool template: a "despawn" root that the killer wall takes back, its circle 5.2 to the
	// right, maybe outer spikes at the circle's top that open and close, maybe a turning mark.
	static Transform Piece(string name, bool spikes, bool rotor)
	{
		GameObject root = Obj(name, null, 0, 0, false, "despawn");
		Collider(root, 0.5f);
		GameObject circle = Circle("circle", root, 5.2f, 0, 5);
		if (spikes)
		{
			Add<RestartEndless>(root);
			GameObject turn = Obj("spikes", circle);
			turn.transform.eulerAngles = new Vector3(0, 0, 180);
			Add<OpenCloseSpikes>(turn);
			Spike("spike", turn, 0, -6.4f, false);
		}
		if (rotor)
			Add<RotateMe>(Sprite("rotor", circle, 0, 0, "rotor"));
		return root.transform;
	}

	// The player under the arena, 0.6 inside the rim and touching within 1.5 of itself, and the
	// point on the rim that the camera may follow.
	static Transform Player<T>(GameObject arena) where T : PlayerControl
	{
		GameObject player = Obj("Player", arena, 0, -4.4f, tag: "Player"), helper = Obj("FollowHelper", arena, 0, -5);
		Add<T>(player).followHelper = helper.transform;
		Collider(player, 1.5f);
		Add<Renderer>(player);
		Add<ParticleSystem>(player);
		return helper.transform;
	}

	// A checkpoint on the circle: the player touches it once on the inner side.
	static void Checkpoint(GameObject circle, int saveNr, bool drunk)
	{
		GameObject save = Obj("checkpoint" + saveNr, circle);
		Add<SaveControl>(save, s => { s.saveNr = saveNr; s.drunk = drunk; });
		Collider(save, 4);
		Add<SaveAnimation>(Obj("Animation", circle));
	}
}
