/*
 * Base class for scene tests. Each test instance gets its own PlayerPrefs file in the temp folder,
 * opened in the constructor and deleted on Dispose, so saved progress never carries over between
 * tests. Helpers start a scene and feed it text commands, capture console output, and read the
 * running GameController's question and tiles so tests can work out and drag the correct answer.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's stand-in holds static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the example's own scenes through its commands, from empty PlayerPrefs of the test's own.
public abstract class Play : IDisposable {

	/// <summary>
	/// A new GUID for each instance keeps each test's saves in a separate file.
	/// </summary>
	readonly string prefs = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".txt");

	protected GameController game => (GameController)Program.controller;
	protected Text[] labels => new[] { game.answerBox1, game.answerBox2, game.answerBox3 };
	protected Draggable[] drags => new[] { game.answerBoxDrag1, game.answerBoxDrag2, game.answerBoxDrag3 };
	protected bool[] panels => new[] { game.gameaddition.activeSelf, game.gamesubtraction.activeSelf, game.gamemultiply.activeSelf, game.gamedivide.activeSelf };

	protected Play (){
		PlayerPrefs.open (prefs);
	}

	public void Dispose (){
		File.Delete (prefs);
	}

	protected static void start (string scene, params string[] commands){
		Program.start (scene);
		run (commands);
	}

	// The next start of the game reads the saved settings again.
	protected void restart (params string[] commands){
		// Reopening the same file, not a new one, keeps whatever the earlier run saved.
		PlayerPrefs.open (prefs);
		start ("math", commands);
	}

	protected static void run (params string[] commands){
		foreach (var command in commands) {
			Program.command (command);
		}
	}

	/// <summary>
	/// The previous writer is restored in finally, so an action that throws does not leave later
	/// output captured.
	/// </summary>
	protected static string printed (Action action){
		var stdout = Console.Out;
		var text = new StringWriter ();
		Console.SetOut (text);
		try {
			action ();
		} finally {
			Console.SetOut (stdout);
		}
		return text.ToString ();
	}

	/// <summary>
	/// The codes follow currentGame: 1 adds, 2 subtracts, 3 multiplies and any other code divides
	/// as integers, so "7" and "2" with code 4 give 3.
	/// </summary>
	protected static int apply (int operation, string a, string b){
		int x = int.Parse (a), y = int.Parse (b);
		return operation switch { 1 => x + y, 2 => x - y, 3 => x * y, _ => x / y };
	}

	protected int answer () => apply (game.currentGame, game.questionBox1.text, game.questionBox2.text);

	// The number of the tile that shows the answer, 0 where none does.
	protected int rightTile () => Array.FindIndex (labels, label => label.text == answer () + "") + 1;

	/// <summary>
	/// rightTile gives 0 when no tile shows the answer, and the drag command receives that 0 as it
	/// stands.
	/// </summary>
	protected void solve () => run ("drag " + rightTile (), "wait 4");

	/// <summary>
	/// Level buttons are numbered from 1, so button 1 is child 0 of the container.
	/// </summary>
	protected LevelElement button (int n) => game.levelContainer.transform.GetChild (n - 1).GetComponent<LevelElement> ();

	/// <summary>
	/// The scene's first child is used as the camera.
	/// </summary>
	protected static Transform camera => Program.scene.transform.GetChild (0);

	protected static void near (Vector3 expected, Vector3 actual){
		Assert.True (Vector3.Distance (expected, actual) < 0.01f, expected + " expected, " + actual + " found");
	}
}
