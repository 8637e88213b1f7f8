// The host's part, in place of a Unity scene and player: builds in code the objects that a scene
// would hold, runs the frame loop of the engine's stand-in (stubs/UnityEngine), turns typed commands
// into clicks, drags and keys, and prints the screen as text.
//   dotnet run --project example -- math|simple|fly
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Static state shared by builders and commands: each builder sets scene and whichever of
/// controller, tiles, slot and levels it has, and the commands read them.
/// </summary>
public static class Program {

	public static GameObject scene;
	// The scene's controller, whose public methods are its buttons, and its three tiles.
	public static MonoBehaviour controller;
	/// <summary>
	/// Holds the array from tilesOn with its own element type, so a caller can cast it back.
	/// </summary>
	public static MonoBehaviour[] tiles;
	static GameObject slot;
	/// <summary>
	/// Set only by math; while null, level refuses every number.
	/// </summary>
	static Transform levels;

	/// <summary>
	/// Saved settings load from PlayerPrefs.txt in the working folder before the scene is built.
	/// Returns 1 only for an unknown name; args[0] is read there only when one was given, since
	/// math always builds.
	/// </summary>
	public static int Main (string[] args){
		PlayerPrefs.open ("PlayerPrefs.txt");
		if (!start (args.Length > 0 ? args[0] : "math")) {
			Console.WriteLine ("no scene " + args[0] + ": math, simple or fly");
			return 1;
		}
		show ();
		string line;
		// Host.quit is checked before each read, so a command that quits ends the loop before the
		// next line is read.
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			command (line);
			show ();
		}
		return 0;
	}

	// Builds the scene and runs its first frame.
	public static bool start (string name){
		// Cleared so that a scene without tiles or levels, such as fly, does not keep the previous
		// scene's.
		controller = null;
		tiles = null;
		levels = null;
		switch (name) {
		case "math": math (); break;
		case "simple": simple (); break;
		case "fly": fly (); break;
		default: return false;
		}
		// The first frame runs OnEnable, Start, FixedUpdate and Update on each script under an
		// active object, so the first screen already shows what Start set.
		Host.start (scene);
		Host.frame ();
		return true;
	}

	static void math (){
		scene = new GameObject ("math");
		var gameScreen = add ("gameScreen", scene).AddComponent<Canvas> ();
		var ui = gameScreen.gameObject;
		var game = add ("GameController", scene).AddComponent<GameController> ();
		controller = game;
		game.splash = add ("splash", ui);
		game.mainScreen = add ("mainScreen", ui);
		game.mainLevelParticles = add ("mainLevelParticles", ui);
		// Built hidden: Host collects no scripts below an inactive object, so the board's tiles
		// get no calls until this screen is shown.
		game.startScreen = add ("startScreen", ui, false);
		game.levelSelectionScreen = add ("levelSelectionScreen", game.startScreen);
		game.levelContainer = add ("levelContainer", game.levelSelectionScreen);
		levels = game.levelContainer.transform;
		var board = game.blackBoard = add ("blackBoard", game.startScreen);
		game.gameaddition = add ("gameaddition", board);
		game.gamesubtraction = add ("gamesubtraction", board);
		game.gamemultiply = add ("gamemultiply", board);
		game.gamedivide = add ("gamedivide", board);
		game.questionBox1 = text ("questionBox1", board);
		game.questionBox2 = text ("questionBox2", board);
		game.answerBox = text ("answerBox", board);
		var drags = tilesOn<Draggable> (board, out var labels);
		// Made once and handed to all three tiles, which share them.
		var timerCount = add ("timerCount", board, false);
		var answerWrong = add ("answerWrong", board, false);
		var animationEffect = add ("animationEffect", board, false);
		var fireEffect = add ("fireEffect", board, false);
		foreach (var drag in drags) {
			drag.gameController = game;
			drag.gameScreen = gameScreen;
			drag.objName = slot;
			drag.timerCount = timerCount;
			drag.answerWrong = answerWrong;
			drag.animationEffect = animationEffect;
			drag.fireEffect = fireEffect;
		}
		(game.answerBoxDrag1, game.answerBoxDrag2, game.answerBoxDrag3) = (drags[0], drags[1], drags[2]);
		(game.answerBox1, game.answerBox2, game.answerBox3) = (labels[0], labels[1], labels[2]);
		game.levelText = text ("levelText", game.startScreen);
		game.nextLevelBox = add ("nextLevelBox", game.startScreen);
		game.levelTextBox = text ("levelTextBox", game.nextLevelBox);
		game.Backobject = add ("Backobject", game.startScreen);
		game.girl = add ("girl", game.startScreen);
		game.girlAnimator = game.girl.AddComponent<Animator> ();
		game.hand = add ("hand", game.startScreen);

		// The prefab stands outside the scene.
		var levelElementObj = game.levelElementObj = new GameObject ("levelElementObj");
		var element = levelElementObj.AddComponent<LevelElement> ();
		element.textlevel = text ("textlevel", levelElementObj);
		element.levelock = add ("levelock", levelElementObj);
		element.startprogress = add ("startprogress", levelElementObj).AddComponent<Image> ();
	}

	static void simple (){
		scene = new GameObject ("simple");
		var game = add ("GameControllerSH", scene).AddComponent<GameControllerSH> ();
		controller = game;
		game.mainScreen = add ("mainScreen", scene);
		var board = game.startScreen = add ("startScreen", scene);
		game.gameaddition = add ("gameaddition", board);
		game.gamesubstract = add ("gamesubstract", board);
		game.gamemultiply = add ("gamemultiply", board);
		game.gamedivision = add ("gamedivision", board);
		game.backbutton = add ("backbutton", board);
		game.questionBox1 = text ("questionBox1", board);
		game.questionBox2 = text ("questionBox2", board);
		game.answerBox = text ("answerBox", board);
		var drags = tilesOn<DraggableSH> (board, out var labels);
		foreach (var drag in drags) {
			drag.gameController = game;
			drag.objName = slot;
		}
		(game.answerBoxDrag1, game.answerBoxDrag2, game.answerBoxDrag3) = (drags[0], drags[1], drags[2]);
		(game.answerBox1, game.answerBox2, game.answerBox3) = (labels[0], labels[1], labels[2]);
	}

	/// <summary>
	/// Only a camera: controller, tiles and levels stay null, so click, level and drag report that
	/// nothing is there.
	/// </summary>
	static void fly (){
		scene = new GameObject ("fly");
		var camera = add ("Main Camera", scene);
		camera.AddComponent<Camera> ();
		camera.AddComponent<GodMode> ();
	}

	/// <summary>
	/// The object starts at the world origin; when inactive, it and its subtree are skipped by the
	/// frame loop and by show.
	/// </summary>
	static GameObject add (string name, GameObject parent, bool active = true){
		var obj = new GameObject (name);
		obj.transform.SetParent (parent.transform);
		obj.SetActive (active);
		return obj;
	}

	static Text text (string name, GameObject parent){
		return add (name, parent).AddComponent<Text> ();
	}

	// The slot and the three tiles, each tile with its Text, all at places of their own.
	static T[] tilesOn<T> (GameObject board, out Text[] labels) where T : MonoBehaviour, new() {
		slot = add ("objName", board);
		slot.transform.position = new Vector3 (400, 300, 0);
		var drags = new T[3];
		labels = new Text[3];
		for (int i = 0; i < 3; i++) {
			var tile = add ("answerBoxDrag" + (i + 1), board);
			tile.transform.position = new Vector3 (200 + 200 * i, 100, 0);
			labels[i] = text ("answerBox" + (i + 1), tile);
			drags[i] = tile.AddComponent<T> ();
		}
		tiles = drags;
		return drags;
	}

	// Handles one command within a frame, which then ends.
	public static void command (string line){
		// A blank line gives no words and does nothing; a missing word, a non-number or an unknown
		// key throws one of the caught exceptions and prints the same message.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault ()) {
			case null: break;
			// Later words become boxed ints: click showAllLevels 3 calls showAllLevels(3).
			case "click": click (words[1], words.Skip (2).Select (word => int.Parse (word)).Cast<object> ().ToArray ()); break;
			case "level": level (int.Parse (words[1])); break;
			case "drag": drag (int.Parse (words[1])); break;
			// Seconds become rounded frames of 0.02 s: wait 5.9 runs 295 frames.
			case "wait": Host.run (number (words[1])); break;
			case "hold": hold (words[1], number (words[2])); break;
			case "look": look (number (words[1]), number (words[2]), number (words[3])); break;
			default: Console.WriteLine ("unknown command: " + line); break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			Console.WriteLine ("unknown command: " + line);
		}
	}

	static float number (string word){
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	// A button press: the controller's public method of that name.
	static void click (string name, object[] args){
		// DeclaredOnly keeps out inherited methods such as Invoke, so only the controller class's
		// own public methods are buttons; without a controller the null carries through to the
		// message.
		var method = controller?.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		if (method == null || method.GetParameters ().Length != args.Length) {
			Console.WriteLine ("no button " + name + " with " + args.Length + " number(s)");
			return;
		}
		method.Invoke (controller, args);
		// The frame lets newly shown scripts get OnEnable and Start before the screen prints.
		Host.frame ();
	}

	static void level (int n){
		// n is 1-based over the children in the order they were added; a hidden grid refuses every
		// number.
		if (levels == null || n < 1 || n > levels.childCount || !levels.gameObject.activeInHierarchy) {
			Console.WriteLine ("no level " + n + " on the screen");
			return;
		}
		levels.GetChild (n - 1).GetComponent<LevelElement> ().selectLevel ();
		Host.frame ();
	}

	// Drags the tile from where it lies onto the slot; FixedUpdate judges the number before the drop.
	static void drag (int n){
		if (tiles == null || n < 1 || n > 3 || !tiles[n - 1].gameObject.activeInHierarchy) {
			Console.WriteLine ("no tile " + n + " on the screen");
			return;
		}
		var tile = tiles[n - 1];
		var pointer = new PointerEventData { position = new Vector2 (slot.transform.position.x, slot.transform.position.y) };
		((IBeginDragHandler)tile).OnBeginDrag (pointer);
		((IDragHandler)tile).OnDrag (pointer);
		// This frame, between OnDrag and OnEndDrag, is when FixedUpdate sees the tile at the slot.
		Host.frame ();
		((IEndDragHandler)tile).OnEndDrag (pointer);
		Host.frame ();
	}

	static void hold (string keys, float seconds){
		// Comma-separated names that must match KeyCode exactly, e.g. W,LeftShift; all are
		// released after the run.
		Input.keysHeld.UnionWith (keys.Split (',').Select (key => Enum.Parse<KeyCode> (key)).ToList ());
		Host.run (seconds);
		Input.keysHeld.Clear ();
	}

	// The right mouse button held, the mouse moving by dx and dy a frame.
	static void look (float dx, float dy, float seconds){
		// The same movement repeats every frame; input goes back to still afterwards.
		Input.buttonsHeld.Add (1);
		(Input.mouseX, Input.mouseY) = (dx, dy);
		Host.run (seconds);
		Input.buttonsHeld.Clear ();
		Input.mouseX = Input.mouseY = 0;
	}

	// The renderer's stand-in: each active object under the root, indented by its depth.
	public static void show (){
		print (scene.transform, 0);
		Console.WriteLine ();
	}

	static void print (Transform t, int depth){
		var obj = t.gameObject;
		// Skipping an inactive object skips its subtree too, so a hidden screen prints nothing
		// below it.
		if (!obj.activeSelf) {
			return;
		}
		// Two spaces a level: a math tile, four levels below the root, starts with eight spaces.
		var line = new string (' ', 2 * depth) + obj.name;
		if (obj.GetComponent<Text> () is Text text) {
			line += " \"" + text.text + "\"";
		}
		if (obj.GetComponent<Image> () is Image image) {
			line += " fill " + image.fillAmount.ToString (CultureInfo.InvariantCulture);
		}
		if (obj.GetComponent<Animator> () is Animator animator) {
			line += " " + animator.trigger;
		}
		if (obj.GetComponent<IDragHandler> () != null || obj.GetComponent<Camera> () != null) {
			line += " at " + t.position;
		}
		if (obj.GetComponent<Camera> () != null) {
			line += " angles " + t.localEulerAngles;
		}
		Console.WriteLine (line);
		for (int i = 0; i < t.childCount; i++) {
			print (t.GetChild (i), depth + 1);
		}
	}
}
