// The scene builders: what each scene of the game would hold, made with the objects, names,
// tags, components and public fields that the scene's scripts look up. The level scenes are all
// built from one map file (see the README for its legend).
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Move limits from the map's first line. Level reads indexes 0, 1 and 2 as the three-, two-
	/// and one-star maxima, so "12 16 20" gives 12, 16 and 20. A line with fewer than three numbers
	/// fails when a level is built.
	/// </summary>
	static int[] limits;
	/// <summary>
	/// The map's grid, one string per line after the first. Row 0 is the top row of the level.
	/// </summary>
	static string[] rows;

	/// <summary>
	/// Clip names for the Sound Effects library that Jukebox fills, each as a 0.3 s clip. A name
	/// that is neither here nor among the music clips is not found by the jukebox.
	/// </summary>
	public static readonly string[] SoundEffects = {
		"Click_Press", "Click_Release", "buttonOn", "buttonOff", "lostStar", "portalReach3", "playerDeath",
		"playerSliding", "pushingBlock", "blockAtHole", "destructiveExplosion", "turnstileRotation",
		"starGrow0", "starGrow1", "starGrow2", "numbersIncreasing" };

	/// <summary>
	/// Must run before the engine starts the first scene, as Host.Start does, because it stores the
	/// map and registers every scene name the engine loads. A missing file, or a first line that is
	/// not whole numbers, throws here.
	/// </summary>
	public static void Register (string map) {
		string[] lines = File.ReadAllLines(map);
		// RemoveEmptyEntries lets the numbers be separated by several spaces.
		limits = lines[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
		rows = lines.Skip(1).ToArray();
		Engine.RegisterScene("Main Menu", MainMenu);
		Engine.RegisterScene("Loading Screen", LoadingScreen);
		// The thank-you scene has an empty builder, so loading it gives a scene with no objects.
		Engine.RegisterScene("Thank You Scene", delegate { });
		// Registers 5 × 18 = 90 names, from "Season_0_Level_0" to "Season_4_Level_17". All of them
		// share the one Level builder, so every level is built from the same map.
		for (int s = 0; s < 5; s++)
			for (int l = 0; l < 18; l++) Engine.RegisterScene("Season_" + s + "_Level_" + l, Level);
	}

	#region HELPERS
	/// <summary>
	/// The parent is set before the position, so x and y are local to the parent, or world
	/// coordinates when there is none. Local z is always 0, and the tag is set only when given.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, string tag = null) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) g.tag = tag;
		return g;
	}

	/// <summary>
	/// A label with alpha 0 fails Host's visibility test, and so does every child under it, because
	/// Host multiplies widget alphas up the hierarchy.
	/// </summary>
	static UILabel Label (string name, GameObject parent, string text = "", float alpha = 1f) {
		UILabel l = Obj(name, parent).AddComponent<UILabel>();
		l.text = text;
		l.alpha = alpha;
		return l;
	}

	/// <summary>
	/// The sprite name is always the object's name.
	/// </summary>
	static UISprite Sprite (string name, GameObject parent, float alpha = 1f) {
		UISprite s = Obj(name, parent).AddComponent<UISprite>();
		s.spriteName = name;
		s.alpha = alpha;
		return s;
	}

	/// <summary>
	/// Most callers use edge 1, which is less than the 1.2 cell pitch Level uses. Neighbouring
	/// cells therefore leave a 0.2 gap, and their boxes never overlap.
	/// </summary>
	static BoxCollider Box (GameObject g, float size) {
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = new Vector3(size, size, size);
		return b;
	}

	/// <summary>
	/// A tappable main-menu button made of a sprite, a unit box and ButtonsMM. The tag is set here
	/// because Sprite takes none.
	/// </summary>
	static GameObject MenuButton (string name, GameObject parent, bool isSwitch = false, string tag = null) {
		GameObject g = Sprite(name, parent).gameObject;
		if (tag != null) g.tag = tag;
		Box(g, 1f);
		g.AddComponent<ButtonsMM>().IsSwitchButton = isSwitch;
		return g;
	}

	/// <summary>
	/// The in-level counterpart of MenuButton, with ButtonsPC and no tag.
	/// </summary>
	static GameObject LevelButton (string name, GameObject parent, bool isSwitch = false) {
		GameObject g = Sprite(name, parent).gameObject;
		Box(g, 1f);
		g.AddComponent<ButtonsPC>().IsSwitchButton = isSwitch;
		return g;
	}

	/// <summary>
	/// Only adds the tween and leaves the current alpha as it is. Callers that want a hidden start
	/// set alpha 0 themselves, as the options background and the mode buttons do.
	/// </summary>
	static TweenAlpha Fade (GameObject g, float from, float to, float duration = 0.5f) {
		TweenAlpha t = g.AddComponent<TweenAlpha>();
		t.from = from; t.to = to; t.duration = duration;
		return t;
	}

	/// <summary>
	/// Unlike Fade, this also places the object at the tween's start. A window moved from (0, -800,
	/// 0) sits 800 units below its place until the tween plays.
	/// </summary>
	static TweenPosition Move (GameObject g, Vector3 from, Vector3 to, float duration = 0.5f) {
		TweenPosition t = g.AddComponent<TweenPosition>();
		t.from = from; t.to = to; t.duration = duration;
		g.transform.localPosition = from;
		return t;
	}

	// A lock over a button: hidden until shown, and when shown it takes the taps.
	static GameObject Lock (string name, GameObject button) {
		// At alpha 0 the lock fails Host's visibility test, so Hit passes over it and the button
		// underneath takes the tap. Once the lock's alpha is raised, Hit finds this child's
		// collider first and the tap goes to the lock.
		GameObject locked = Obj(name, button);
		locked.AddComponent<UIWidget>().alpha = 0f;
		Box(locked, 1f);
		return locked;
	}

	// A panel that starts hidden and fades in and out.
	static GameObject Panel (string name, GameObject parent = null, string tag = null) {
		// Panel alpha 0 hides every widget below it, so nothing in the panel can be tapped until
		// the TweenAlpha added here raises it toward 1 over 0.5 s.
		GameObject g = Obj(name, parent, 0, 0, tag);
		g.AddComponent<UIPanel>().alpha = 0f;
		Fade(g, 0f, 1f);
		return g;
	}

	/// <summary>
	/// The three child names must be exactly those JukeboxPlayer looks up with transform.Find in
	/// Awake. The music library is added before the effects library. Music 0 to Music 2 are 90 s
	/// clips, and each effect lasts 0.3 s.
	/// </summary>
	static void Jukebox (bool withMusic) {
		GameObject g = Obj("Jukebox");
		JukeboxPlayer jukebox = g.AddComponent<JukeboxPlayer>();
		foreach (string player in new[] { "Music", "Sound Effect", "In Game Sound Effect" }) Obj(player, g).AddComponent<AudioSource>();
		JukeboxPlayer.ClipLibrary music = new JukeboxPlayer.ClipLibrary { Name = "Music" };
		for (int i = 0; i < 3; i++) music.LibraryClips.Add(new AudioClip("Music " + i, 90f));
		JukeboxPlayer.ClipLibrary effects = new JukeboxPlayer.ClipLibrary { Name = "Sound Effects" };
		foreach (string clip in SoundEffects) effects.LibraryClips.Add(new AudioClip(clip, 0.3f));
		jukebox.audioClipLibrary.Add(music);
		jukebox.audioClipLibrary.Add(effects);
		// Both scene builders here pass true, so both scenes get random music.
		if (withMusic) g.AddComponent<RandomMusic>();
	}
	#endregion

	#region MAIN_MENU
	/// <summary>
	/// Builds the main menu: the season backgrounds, the controllers on one object, then one hidden
	/// panel per menu screen.
	/// </summary>
	static void MainMenu () {
		GameObject texture = Obj("Texture - Background");
		texture.AddComponent<UITexture>();
		texture.AddComponent<BackgroundAnimation>();
		// One reference colour per season index 0 to 4, put on that season background's colour
		// label.
		Color32[] reference = { new Color32(240, 158, 104, 255), new Color32(61, 153, 157, 255), new Color32(218, 60, 48, 255), new Color32(43, 106, 184, 255), new Color32(42, 42, 42, 255) };
		for (int s = 0; s < 5; s++) {
			GameObject background = Obj("Background - Season " + s);
			background.AddComponent<UIWidget>();
			Label("Label - Season Color Reference", background).color = reference[s];
			// Season 2 stops after its colour label, so it gets no textures and no animation
			// component.
			if (s == 2) continue;
			// Nine textures per season, with the uvRect x offset stepping by a ninth; texture 3
			// starts at 3/9 ≈ 0.333.
			for (int i = 0; i < 9; i++) Obj("Season " + s + " - Texture " + i, background).AddComponent<UITexture>().uvRect = new Rect(i / 9f, 0, 1, 1);
			if (s == 0) background.AddComponent<Season0Animation>();
			if (s == 1) background.AddComponent<Season1Animation>();
			if (s == 3) background.AddComponent<Season3Animation>();
			if (s == 4) background.AddComponent<Season4Animation>();
		}

		Jukebox(true);
		Obj("Loading Configuration").AddComponent<LoadingConfiguration>();
		GameObject survival = Obj("Survival Control");
		survival.AddComponent<SurvivalControl>();
		survival.AddComponent<SurvivalResult>();

		GameObject controls = Obj("Controls");
		controls.AddComponent<ScriptLoaderMM>();
		controls.AddComponent<MenuControl>();
		controls.AddComponent<PanelControlMM>();
		controls.AddComponent<OptionsControl>();
		MarketControl market = controls.AddComponent<MarketControl>();
		controls.AddComponent<GameModeControl>();
		controls.AddComponent<SurvivalFacebookControl>();
		// Five amounts, one per season index 0 to 4, matching the five season buttons built below.
		controls.AddComponent<SeasonConfiguration>().UnlockSeasonsStarsAmount = new[] { 0, 30, 75, 120, 165 };
		controls.AddComponent<AdvertisementControl>();
		controls.AddComponent<LevelControl>();
		controls.AddComponent<SurvivalPanelControl>();

		// The two clean backgrounds slide to the centre, one from 800 units above and one from 800
		// below.
		Move(Sprite("Sprite - Clean Background 0", null).gameObject, new Vector3(0, 800, 0), Vector3.zero);
		Move(Sprite("Sprite - Clean Background 1", null).gameObject, new Vector3(0, -800, 0), Vector3.zero);

		// Every main-menu panel carries the same tag, "Main Menu Panel".
		GameObject mainMenu = Panel("Panel - Main Menu", null, "Main Menu Panel");
		MenuButton("Button - Play", mainMenu);
		MenuButton("Button - Options", mainMenu);
		MenuButton("Button - Market", mainMenu);

		GameObject options = Panel("Panel - Options", null, "Main Menu Panel");
		// The options background is itself a button, and its fade rises only to half opacity. Its
		// sprite starts at alpha 0, so it stays hidden and untappable until that fade runs.
		Fade(MenuButton("Sprite - Options Background", options), 0f, 0.5f).GetComponent<UISprite>().alpha = 0f;
		GameObject window = Sprite("Sprite - Options Window", options).gameObject;
		Move(window, new Vector3(0, -800, 0), Vector3.zero);
		// Music, sound and vibration are switch buttons, each with an info label as a child.
		Label("Label - Music Info", MenuButton("Button - Music", window, true));
		Label("Label - Sound Info", MenuButton("Button - Sound", window, true));
		Label("Label - Vibration Info", MenuButton("Button - Vibration", window, true));
		foreach (string name in new[] { "Button - Language", "Button - Close Options", "Button - Credits", "Button - Facebook", "Button - Twitter", "Button - Website", "Button - Email" })
			MenuButton(name, window);

		GameObject gameMode = Panel("Panel - Game Mode", null, "Main Menu Panel");
		foreach (string mode in new[] { "Classic Mode", "Survival Mode" }) {
			// Each mode button and its label start 100 units low and transparent, then rise and
			// fade in with the same tweens.
			GameObject button = MenuButton("Button - " + mode, gameMode);
			Move(button, new Vector3(0, -100, 0), Vector3.zero);
			Fade(button, 0f, 1f);
			button.GetComponent<UISprite>().alpha = 0f;
			GameObject label = Label("Label - " + mode, gameMode, mode, 0f).gameObject;
			Move(label, new Vector3(0, -100, 0), Vector3.zero);
			Fade(label, 0f, 1f);
		}
		MenuButton("Button - Game Mode Back", gameMode);

		GameObject seasons = Panel("Panel - Season Selection", null, "Main Menu Panel");
		Label("Label - Season Total Stars", seasons);
		GameObject grid = Obj("Grid - Seasons Buttons", seasons);
		grid.AddComponent<UICenterOnChild>();
		grid.AddComponent<PageMarker>();
		for (int s = 0; s < 5; s++) {
			// Season buttons are named by index, "0" to "4", and tagged "Season Button". Each
			// one's lock carries a star-unlock label.
			GameObject button = MenuButton(s.ToString(), grid, false, "Season Button");
			Sprite("Sprite - Season Sprite", button);
			Label("Label - Star Unlock", Lock("Season Locked", button));
			// The selected-season highlights hang from the panel, not from the buttons, and fade
			// in over 0.2 s.
			Fade(Sprite("Sprite - Selected " + s, seasons).gameObject, 0f, 1f, 0.2f);
		}
		foreach (string name in new[] { "Button - Next Season", "Button - Previous Season", "Button - Season Selection Back" }) MenuButton(name, seasons);

		GameObject levels = Panel("Panel - Level Selection", null, "Main Menu Panel");
		GameObject levelGrid = Obj("Grid - Level Buttons", levels);
		for (int l = 0; l < 18; l++) {
			// Level buttons are named "0" to "17" and tagged "Level Button". The number label
			// shows the index plus one, so button "0" reads "1", and its three stars start
			// transparent.
			GameObject button = MenuButton(l.ToString(), levelGrid, false, "Level Button");
			Sprite("Sprite - Button", button);
			Sprite("Sprite", Lock("Level Locked", button));
			Label("Label - Level Number", button, (l + 1).ToString());
			for (int j = 0; j < 3; j++) Sprite("Star " + j, button, 0f);
		}
		GameObject lockedButton = MenuButton("Button - Locked Levels", levels);
		Sprite("Sprite - Lock", lockedButton);
		Sprite("Sprite - Button", lockedButton);
		MenuButton("Button - Level Selection Back", levels);
		// The locked-levels window is a bare widget at alpha 0 that its fade reveals, while its
		// sprite slides up from 400 units below.
		GameObject lockedWindow = Obj("Widget - Locked Levels Window", levels);
		lockedWindow.AddComponent<UIWidget>().alpha = 0f;
		Fade(lockedWindow, 0f, 1f);
		GameObject lockedSprite = Sprite("Sprite - Locked Levels Window", lockedWindow).gameObject;
		Move(lockedSprite, new Vector3(0, -400, 0), Vector3.zero);
		Sprite("Sprite", MenuButton("Button - Locked Levels Back", lockedSprite));
		Sprite("Sprite - Stars", lockedSprite);
		Label("Label - Locked Levels", lockedSprite, "Get 45 stars in this season to open the last levels");

		GameObject marketPanel = Panel("Panel - Market", null, "Main Menu Panel");
		GameObject buy = MenuButton("Button - Buy Premium", marketPanel);
		TweenPosition buyArrival = Move(buy, new Vector3(600, 0, 0), Vector3.zero);
		Fade(buy, 0f, 1f).GetComponent<UISprite>().alpha = 0f;
		// Tween end events run on a finish in either direction. tweenFactor 1 means the buy button
		// has fully arrived, so only then are the market buttons set. A finish back at factor 0
		// leaves them alone.
		buyArrival.AddOnFinished(new EventDelegate(delegate { if (buyArrival.tweenFactor >= 1f) market.SetButtonsAtPosition(); }));
		GameObject restore = Label("Label - Restore Info", marketPanel, "Restore purchases", 0f).gameObject;
		Move(restore, new Vector3(600, -100, 0), new Vector3(0, -100, 0));
		Fade(restore, 0f, 1f);
		// Title and benefits start shown and fade out, while the premium label starts hidden and
		// fades in. Playing these tweens swaps one text set for the other.
		Fade(Label("Label - Market Title", marketPanel, "Market").gameObject, 1f, 0f);
		Fade(Label("Label - Market Benefits", marketPanel, "No ads, every season open").gameObject, 1f, 0f);
		Fade(Label("Label - Premium", marketPanel, "Premium account", 0f).gameObject, 0f, 1f);
		GameObject waiting = Obj("Widget - Market Waiting", marketPanel);
		waiting.AddComponent<UIWidget>().alpha = 0f;
		Fade(waiting, 0f, 1f);
		// The error window starts transparent and below its place. Its back button is hidden with
		// it, because Host multiplies the window's alpha into the button's.
		GameObject error = Sprite("Sprite - Market Error Window", marketPanel, 0f).gameObject;
		Fade(error, 0f, 1f);
		Move(error, new Vector3(0, -400, 0), Vector3.zero);
		MenuButton("Button - Market Error Window Back", error);
		MenuButton("Button - Market Back", marketPanel);

		GameObject creditsPanel = Panel("Panel - Credits", null, "Main Menu Panel");
		CreditsConfiguration credits = creditsPanel.AddComponent<CreditsConfiguration>();
		GameObject scroll = Obj("Scroll View - Credits Label", creditsPanel);
		scroll.AddComponent<UIPanel>();
		scroll.AddComponent<UIScrollView>();
		// The credit text scrolls from 600 below to 1200 above over 20 s.
		Move(Label("Label - Credit Label", scroll, "Made by the game's team").gameObject, new Vector3(0, -600, 0), new Vector3(0, 1200, 0), 20f);
		// This is the TweenAlpha that Panel put on the credits panel.
		TweenAlpha creditsFade = creditsPanel.GetComponent<TweenAlpha>();
		// A finish at factor 1 means the panel is fully shown, so the scroll starts. Any other
		// finish, such as fading out to 0, stops the scroll and resets the scroll view for the
		// next opening.
		creditsFade.AddOnFinished(new EventDelegate(delegate {
			if (creditsFade.tweenFactor >= 1f) { credits.ActiveCreditsTween(); } else { credits.DisableCreditsTween(); credits.ResetScrollView(); }
		}));
		MenuButton("Button - Credits Back", creditsPanel);

		GameObject survivalPanel = Panel("Panel - Survival", null, "Main Menu Panel");
		Label("Label - Survival Levels", survivalPanel);
		Label("Label - Survival Highscore", survivalPanel);
		foreach (string name in new[] { "Button - Play Survival", "Button - Video Survival", "Button - Facebook Login", "Button - Facebook Logout", "Button - Invite Friends",
				"Button - Survival Back", "Button - Select Global Leaderboard", "Button - Select Facebook Leaderboard" })
			MenuButton(name, survivalPanel);
		GameObject facebookError = Sprite("Sprite - Facebook Error Window", survivalPanel, 0f).gameObject;
		Fade(facebookError, 0f, 1f);
		MenuButton("Button - Facebook Error Window Back", facebookError);
	}
	#endregion

	/// <summary>
	/// The loading scene holds a background sprite and one object carrying the loading control and
	/// its animation.
	/// </summary>
	static void LoadingScreen () {
		Sprite("Background", null);
		GameObject control = Obj("Loading Control");
		control.AddComponent<LoadingControl>();
		control.AddComponent<LoadingAnimation>();
	}

	#region LEVEL
	/// <summary>
	/// Builds a level in order: the interface under a root far in front, the camera over the map,
	/// and the game control with the map's move limits. Then come the shared prefabs, the map's
	/// tiles, and last the touch area.
	/// </summary>
	static void Level () {
		// The interface sits far in front of the level, so its colliders never meet the level's.
		GameObject ui = Obj("UI Root");
		ui.transform.position = new Vector3(0, 0, -100);
		// The time label starts at "00:00", and the three stars fade from full to 0.2 when played.
		Label("Label - Time Count", ui, "00:00");
		Label("Label - Movements", ui);
		for (int i = 0; i < 3; i++) Fade(Sprite("Star " + i, ui).gameObject, 1f, 0.2f);
		Sprite("Sprite", LevelButton("Button - Options", ui));
		Sprite("Sprite", LevelButton("Button - Reload", ui));
		// The direction icon starts empty, with fillAmount 0.
		Sprite("Direction Icon", ui).fillAmount = 0f;

		GameObject options = Panel("Panel - Options", ui);
		LevelButton("Button - Gameplay Options Background", options);
		GameObject window = Sprite("Window - Gameplay Options", options).gameObject;
		Move(window, new Vector3(0, -800, 0), Vector3.zero);
		Label("Label", LevelButton("Button - Music", window, true));
		Label("Label", LevelButton("Button - Sound", window, true));
		foreach (string name in new[] { "Label - Best Time Result", "Label - Best Move Result", "Label - Best Score Result" }) Label(name, window, "--");
		// Host's click command finds buttons by these exact names, spelling included.
		foreach (string name in new[] { "Button - Close Options", "Button - Options Reaload", "Button - Level Selection" }) LevelButton(name, window);

		GameObject result = Panel("Panel - Result", ui);
		for (int i = 0; i < 3; i++) {
			// Result stars start transparent and fade in. Each has a grow-effect child whose scale
			// and alpha tweens are left at their defaults.
			GameObject star = Sprite("Result Star " + i, result, 0f).gameObject;
			Fade(star, 0f, 1f);
			GameObject grow = Sprite("Grow Effect", star, 0f).gameObject;
			grow.AddComponent<TweenScale>();
			grow.AddComponent<TweenAlpha>();
		}
		foreach (string name in new[] { "Time", "Moves", "Score" }) {
			Label("Label - " + name + " Result", result, "0");
			Sprite("New Record - " + name, result, 0f);
		}
		foreach (string name in new[] { "Button - Result Reload", "Button - Level Selection Result", "Button - Next Level" }) LevelButton(name, result);

		// Unlike Panel, the survival life panel starts at alpha 0 with no fade of its own. Its
		// hearts fade from 1 to 0.
		GameObject life = Obj("Panel - Survival Life", ui);
		life.AddComponent<UIPanel>().alpha = 0f;
		for (int i = 0; i < 3; i++) Fade(Sprite("Sprite - Heart " + i, life).gameObject, 1f, 0f);
		// The continue button is a label made tappable with a unit box and ButtonsPC.
		GameObject next = Label("Button - Survival Continue", life, "Continue").gameObject;
		Box(next, 1f);
		next.AddComponent<ButtonsPC>();
		Label("Button - Survival Result", life, "Result");

		GameObject survivalResult = Panel("Panel - Survival Result", ui);
		foreach (string name in new[] { "Stars", "Time", "Moves", "Score" }) Label("Label - Survival " + name, survivalResult, "0");
		Sprite("New Record - Survival", survivalResult, 0f);
		LevelButton("Button - Close Survival Result", survivalResult);

		// Map size at 1.2 units per cell. Rows of length 10, 8 and 10 give width 12 and height
		// 3.6, so the camera below sits at (6, 1.8, -10).
		float width = rows.Max(r => r.Length) * 1.2f, height = rows.Length * 1.2f;
		GameObject cam = Obj("Main Camera", null, 0, 0, "MainCamera");
		cam.transform.position = new Vector3(width / 2, height / 2, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraInGameAdaptation>();
		Obj("Game - Background", cam).AddComponent<SpriteRenderer>();

		GameObject control = Obj("Game Control");
		GameControl game = control.AddComponent<GameControl>();
		// Map limits 0, 1 and 2 become the three-, two- and one-star movement maxima.
		game.maxMovementThreeStar = limits[0];
		game.maxMovementTwoStar = limits[1];
		game.maxMovementOneStar = limits[2];
		game.playerDestructionParticle = Engine.Prefab(Obj("Player Destruction")).AddComponent<ParticleSystem>();
		control.AddComponent<PanelControl>();
		control.AddComponent<ResultScreen>();
		control.AddComponent<ControlHint>().HintPrefab = HintPrefab();

		GameObject loader = Obj("Buttons Loader");
		loader.AddComponent<ButtonsLoaderPC>();
		loader.AddComponent<GameplayOptions>();
		Jukebox(true);
		Obj("Loading Configuration").AddComponent<LoadingConfiguration>();

		// One explosion and one hole animation serve every destructive block and every hole of the
		// level.
		GameObject explosion = Engine.Prefab(Obj("Destructive Explosion"));
		explosion.AddComponent<ParticleSystem>();
		GameObject holeAnimation = Engine.Prefab(Obj("Block Hole Animation"));
		holeAnimation.AddComponent<SpriteRenderer>();
		holeAnimation.AddComponent<BlockTweenColor>();

		for (int r = 0; r < rows.Length; r++)
			for (int c = 0; c < rows[r].Length; c++) {
				char ch = rows[r][c];
				// Columns run along x, and rows are flipped on y so the map's first line is the
				// top. With 3 rows, row 0 sits at y 2.4 and row 2 at y 0.
				float x = c * 1.2f, y = (rows.Length - 1 - r) * 1.2f;
				// A space leaves the cell empty, with no floor at all.
				if (ch == ' ') continue;
				// Walls, iced floors and holes take the floor's place, with no plain floor under
				// them.
				if (ch == '#') { Tile("Wall", x, y); continue; }
				if (ch == '~') { Tile("Iced Floor", x, y); continue; }
				if (ch == 'O') {
					GameObject hole = Tile("Hole Floor", x, y);
					hole.AddComponent<ObjectsCollider>();
					hole.AddComponent<HoleFloorControl>().BlockHoleAnimation = holeAnimation;
					continue;
				}
				// Every other character stands on a plain floor, including characters that match
				// none of the cases below.
				Tile("Floor", x, y);
				// On top of the floor, B is a block, D a destructive block, P the player, and X a
				// destination tile, so a sensor there touches Floor and Destination at once. The
				// digits 1 to 4 make a turnstile of type ch - '0'.
				if (ch == 'B' || ch == 'D') Block(ch == 'D', x, y, explosion);
				else if (ch == 'P') Player(x, y);
				else if (ch == 'X') Tile("Destination", x, y).AddComponent<DestinationAnimation>();
				else if (ch >= '1' && ch <= '4') Turnstile(ch - '0', x, y);
			}

		// Made last, so the game control has counted a step before a released key ends it.
		GameObject touch = Obj("Touch Area", ui);
		// Both kinds of movement input are enabled on the touch area.
		touch.AddComponent<MovementInputControl>().movementInputType = MovementInputControl.MovementInputType.Both;
		Box(touch, 1f);
	}

	/// <summary>
	/// Name and tag are both the kind, which is what BoundsCollider compares against, for example
	/// "Floor" or "Hole Floor".
	/// </summary>
	static GameObject Tile (string kind, float x, float y) {
		GameObject g = Obj(kind, null, x, y, kind);
		Box(g, 1f);
		return g;
	}

	/// <summary>
	/// These arrays run in parallel: index 0 is Right (+x), 1 Left (−x), 2 Up (+y) and 3 Down (−y).
	/// Each offset is one cell pitch of 1.2.
	/// </summary>
	static readonly string[] Sides = { "Right", "Left", "Up", "Down" };
	static readonly Vector3[] SideOffsets = { new Vector3(1.2f, 0, 0), new Vector3(-1.2f, 0, 0), new Vector3(0, 1.2f, 0), new Vector3(0, -1.2f, 0) };

	// A sensor that only overlaps the cell it looks at.
	static GameObject Sensor (string name, GameObject parent, Vector3 offset) {
		// A 0.5 box offset by 1.2 spans 0.95 to 1.45 from the parent's centre. That lies inside
		// the neighbour's box, 0.7 to 1.7, and clear of the parent's own box, −0.5 to 0.5.
		GameObject g = Obj(name, parent, offset.x, offset.y);
		Box(g, 0.5f);
		return g;
	}

	static void Block (bool destructive, float x, float y, GameObject explosion) {
		// Plain and destructive blocks differ in name and in tag, "Block" or "Destructive Block",
		// which BoundsCollider tells apart.
		GameObject block = Obj(destructive ? "Destructive Block" : "Block 1", null, x, y, destructive ? "Destructive Block" : "Block");
		Box(block, 1f);
		block.AddComponent<Renderer>().material.color = destructive ? new Color32(230, 80, 60, 255) : new Color32(254, 209, 138, 255);
		block.AddComponent<BlockControl>();
		if (destructive) block.AddComponent<DesBlockControl>().destructiveAnim_Obj = explosion;
		// Four side sensors, named after Sides, watch the neighbouring cells.
		for (int i = 0; i < 4; i++) Sensor("Collider " + Sides[i], block, SideOffsets[i]).AddComponent<ObjectsCollider>();
	}

	static void Player (float x, float y) {
		// The body's 0.5 box spans ±0.25 around the cell centre, so it touches only the tiles of
		// its own cell.
		GameObject tobe = Obj("Tobe", null, x, y, "Player");
		Box(tobe, 0.5f);
		tobe.AddComponent<PlayerMovement>();
		tobe.AddComponent<BoundsCollider>();
		Obj("Tobe Character", tobe).AddComponent<Renderer>();
		// Sensor names follow the SideOffsets order: right (+x), left (−x), forward (+y), back
		// (−y).
		string[] names = { "Tobe_RIGHT_COLLIDER", "Tobe_LEFT_COLLIDER", "Tobe_FOWARD_COLLIDER", "Tobe_BACK_COLLIDER" };
		for (int i = 0; i < 4; i++) Sensor(names[i], tobe, SideOffsets[i]).AddComponent<BoundsCollider>();
	}

	// The turnstile turns about its centre; its arms, tagged as rotation areas, stand on the centre
	// and on the sides that its type holds, and its sensors on the eight cells around it.
	static void Turnstile (int type, float x, float y) {
		GameObject root = Obj("Turnstile " + type, null, x, y);
		root.AddComponent<TurnstileControl>();
		// Arm offsets run in the order Centre, Up, Left, Down, Right, and the loop takes the first
		// type + 1 of them. Type 1 has Centre and Up, type 2 adds Left, and type 4 has all five.
		Vector3[] arms = { Vector3.zero, SideOffsets[2], SideOffsets[1], SideOffsets[3], SideOffsets[0] };
		string[] armNames = { "Centre", "Up", "Left", "Down", "Right" };
		for (int i = 0; i <= type; i++) {
			GameObject arm = Obj("Arm " + armNames[i], root, arms[i].x, arms[i].y, "Turnstile Rotation Area");
			Box(arm, 1f);
			arm.AddComponent<Renderer>();
		}
		// Four side sensors plus the four diagonal ones below at (±1.2, ±1.2), named like
		// "Collider Right Up", cover all eight cells around the centre.
		for (int i = 0; i < 4; i++) Sensor("Collider " + Sides[i], root, SideOffsets[i]).AddComponent<ObjectsCollider>();
		foreach (string v in new[] { "Up", "Down" })
			foreach (string h in new[] { "Right", "Left" })
				Sensor("Collider " + h + " " + v, root, new Vector3(h == "Right" ? 1.2f : -1.2f, v == "Up" ? 1.2f : -1.2f, 0)).AddComponent<ObjectsCollider>();
	}

	/// <summary>
	/// The cursor starts transparent and fades in, and slides from x −150 to 150 over 1 s. After a
	/// 1.2 s delay it turns to −30° about z and shrinks to 0.8 over 0.5 s.
	/// </summary>
	static GameObject HintPrefab () {
		GameObject hint = Obj("Hint");
		hint.AddComponent<UIPanel>();
		GameObject cursor = Sprite("Sprite - Cursor", hint, 0f).gameObject;
		Fade(cursor, 0f, 1f);
		TweenRotation rotation = cursor.AddComponent<TweenRotation>();
		rotation.to = new Vector3(0, 0, -30); rotation.duration = 0.5f; rotation.delay = 1.2f;
		TweenScale scale = cursor.AddComponent<TweenScale>();
		scale.to = new Vector3(0.8f, 0.8f, 1f); scale.duration = 0.5f; scale.delay = 1.2f;
		Move(cursor, new Vector3(-150, 0, 0), new Vector3(150, 0, 0), 1f);
		return Engine.Prefab(hint);
	}
	#endregion
}
