/*
 * Builds a whole scene in code and then plays it from standard input. The scene has a camera,
 * moving backgrounds, menu, game, game-over and shop screens, and prefabs kept out of the scene,
 * and each object is wired into the script fields that use it. Main calls Build, runs one
 * zero-length frame so scripts get Awake and Start, and prints every active object. It then reads
 * "click X Y" or "wait S" lines and prints the scene again after each one. The static fields keep
 * the built objects so that tests can reach them after Play.Menu.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: builds the scene that Unity would load, then plays typed commands
public static class Program {

	/// <summary>
	/// Build overwrites these on each call, so after a rebuild they point at the new scene.
	/// </summary>
	public static GameObject menu, game, shopScreen, gameOver, panel, white, background, tile, title;
	public static Controller controller;
	public static EnemySpawner spawner;

	/// <summary>
	/// The parent is set before the position because the stub's position setter subtracts the
	/// parent's position, which makes (x, y) world coordinates; for example, the title at (0, 6)
	/// under the menu at (0, 0) gets local (0, 6).
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y) {
		var go = new GameObject(name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	// Kept out of the scene, so out of the frame loop
	static GameObject Prefab(string name) {
		// The GameObject constructor adds itself to Frame.objects, so removing it here keeps the
		// prefab out of frames, Show and OverlapPoint, while its Instantiate clones are new
		// objects and join the scene.
		var go = new GameObject(name);
		Frame.objects.Remove(go);
		return go;
	}

	static GUIText Text(string name, GameObject parent, float x, float y) {
		return Make(name, parent, x, y).AddComponent<GUIText>();
	}

	static GameObject Box(GameObject go, float w, float h) {
		go.AddComponent<Collider2D>().size = new Vector2(w, h);
		return go;
	}

	/// <summary>
	/// Each button is a 2 x 1 box, which is 120 x 60 pixels at the camera's 60 pixels a unit;
	/// "start" at (0, 1) is hit by pixel (400, 360), since (360 - 300) / 60 = 1. Every kind gets
	/// the same screen references.
	/// </summary>
	static void Button(string name, GameObject parent, float x, float y, Buttons.btn kind) {
		var b = Box(Make(name, parent, x, y), 2, 1).AddComponent<Buttons>();
		b.Button = kind;
		b.game = game;
		b.menu = menu;
		b.shop = shopScreen;
		b.game_over = gameOver;
		b.game_over2 = panel;
		b.white = white.transform;
		b.WhiteC = new Color(1, 1, 1, 1);
	}

	public static void Build() {
		// Clears objects, doomed, awoken, started, touching and time, so a repeated Build starts
		// empty; static script fields such as Controller.Score are not touched here.
		Frame.Reset();
		Make("Main Camera", null, 0, 0).AddComponent<Camera>();
		white = Make("white", null, 0, 0);
		white.AddComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
		background = Make("background", null, 0, 0);
		background.AddComponent<Renderer>();
		background.AddComponent<BackgroundRepeater>().Speed = 0.5f;
		tile = Make("tile", null, 0, -4);
		var scroller = tile.AddComponent<Done_BGScroller>();
		scroller.scrollSpeed = 1;
		scroller.tileSizeX = 20;
		var control = Make("controller", null, 0, 0);

		menu = Make("menu", null, 0, 0);
		menu.transform.eulerAngles = new Vector3(0, 0, 359.99f);
		title = Make("title", menu, 0, 6);
		var ease = title.AddComponent<VectorTranslate>();
		ease.newPos = new Vector3(0, 3, 0);
		ease.speed = 2;
		var money = Text("money", menu, 0, -2.5f);

		game = Make("game", null, 0, 0);
		// Frame.Run collects scripts only from objects active in the hierarchy, so nothing under
		// game, game over or shop gets Awake, Start or Update until something activates them.
		game.SetActive(false);
		var player = Make("player", game, -5.5f, -1.3f).AddComponent<Animator>();
		spawner = Make("spawner", game, 9, -1.3f).AddComponent<EnemySpawner>();
		// The Animator reference points at the prefab's own Animator, and Instantiate redirects it
		// to the clone's copy.
		var enemy = Box(Prefab("enemy"), 1, 1).AddComponent<Enemy>();
		enemy.anim = enemy.gameObject.AddComponent<Animator>();
		enemy.speed = 2;
		spawner.enemy = enemy.transform;
		var friend = Box(Prefab("friend"), 1, 1).AddComponent<Friend>();
		friend.anim = friend.gameObject.AddComponent<Animator>();
		friend.speed = 2;
		spawner.friend = friend.transform;
		// A 0.2 x 12 box, taller than the camera's 10-unit view, at x -6.5, just left of the
		// player at -5.5.
		Box(Make("dead_line", game, -6.5f, 0), 0.2f, 12).tag = "dead_line";
		var lives = new GameObject[3];
		// Puts the life icons at x -7, -6.3 and -5.6.
		for (int i = 0; i < 3; i++) lives[i] = Make("life" + (i + 1), game, -7 + i * 0.7f, 4.3f);
		var score = Text("score", game, 3, 4.3f);
		var timer = Text("timer", game, 6, 4.3f);

		gameOver = Make("game over", null, 0, 0);
		gameOver.SetActive(false);
		// At y 10 the panel starts above the 5-unit half height, so it is off screen.
		panel = Make("panel", gameOver, 0, 10);
		panel.AddComponent<GameOver>().speed = 3;
		var record = Text("record", gameOver, 0, 2);
		Text("final score", gameOver, 0, 1).gameObject.AddComponent<Score>();

		shopScreen = Make("shop", null, 0, 0);
		shopScreen.SetActive(false);
		var list = shopScreen.AddComponent<shop>();
		list.weapons = new Transform[3];
		for (int i = 0; i < 3; i++) list.weapons[i] = Prefab("weapon" + (i + 1)).transform;
		var price = Prefab("price");
		price.AddComponent<TextMesh>();
		list.text_pr = price.transform;
		list.text = new GameObject[3];
		list.buy = new GameObject[3];
		list.count = new int[] { 10, 25, 50 };

		var splash = Box(Prefab("splash"), 1, 1);
		splash.tag = "splash";
		splash.AddComponent<Renderer>();
		splash.AddComponent<DeadSplash>().speed = 6;

		Button("start", menu, 0, 1, Buttons.btn.Start);
		Button("shop", menu, 0, -1, Buttons.btn.Shop);
		// Make takes world coordinates, so (0, 8) against the panel at y 10 is a local offset of
		// -2; that is pixel (400, 180).
		Button("to menu", panel, 0, 8, Buttons.btn.GameOver); // at (0, -2) once the panel is down
		Button("back", shopScreen, 0, -4, Buttons.btn.BackToMenu);

		// Awake and Start are sent by Frame.Run(0) in Main, not by AddComponent, so every field
		// set below is in place when they run.
		controller = control.AddComponent<Controller>();
		controller.anim = player;
		controller.splash = splash.transform;
		controller.health1 = lives[0];
		controller.health2 = lives[1];
		controller.health3 = lives[2];
		controller.Score_GUI = score.gameObject;
		controller.Timer_GUI = timer.gameObject;
		controller.HighScore_GUI = record.gameObject;
		controller.Money_GUI = money.gameObject;
		// Both fields name the same text object, so what it shows is whichever write comes last.
		controller.AllMoney_GUI = money.gameObject;
		controller.Game = game;
		controller.GameOver = panel;
		controller.oGameOver = gameOver;
	}

	// Every object active in the hierarchy: name (x, y), and its text
	static void Show() {
		foreach (GameObject o in Frame.objects) {
			if (!o.activeInHierarchy) continue;
			Vector3 p = o.transform.position;
			// GUIText is checked before TextMesh; an object with neither prints only its name and
			// position.
			string text = o.GetComponent<GUIText>() != null ? o.GetComponent<GUIText>().text
				: o.GetComponent<TextMesh>() != null ? o.GetComponent<TextMesh>().text : null;
			// The invariant culture keeps a decimal point in any locale, giving for example "score
			// (3.00, 4.30)".
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00})", o.name, p.x, p.y)
				+ (text == null ? "" : ": " + text));
		}
		// The blank line ends one screen, and StartTests splits the output on it.
		Console.WriteLine();
	}

	public static void Main() {
		Build();
		Frame.Run(0); // the scene loads: Awake and Start, then the first screen
		Show();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Runs of spaces are dropped, so "click  400  360" still gives three words.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			var n = new float[w.Length];
			bool numbers = true;
			// Parses every word after the first, and n[0] is left unused; a single bad word such
			// as "soon" clears numbers. The word counts below reject "click 400".
			for (int i = 1; i < w.Length; i++) numbers &= float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
			if (numbers && w[0] == "click" && w.Length == 3) Frame.Click(n[1], n[2]);
			else if (numbers && w[0] == "wait" && w.Length == 2) Frame.Wait(n[1]);
			else {
				// Bad lines are answered with "? " and skip Show, so no screen is printed for
				// them.
				Console.WriteLine("? " + line + " (commands: click X Y, wait S)");
				continue;
			}
			Show();
		}
	}
}
