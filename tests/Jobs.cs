/*
 * Checks the three scenes end to end by feeding Program the command lines a user would type, then
 * asserting on the built objects, the saved settings or what was printed. Tests begin with the
 * base class's start, go on with run, and use restart, after which saved progress is expected to
 * remain. Most math tests open with wait 7, which passes the splash that the first test shows
 * leaving between 5.9 and 6.1 seconds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job that the three scenes offer, in the order a player meets them.
public class Jobs : Play {

	[Fact]
	public void launchShowsTheSplashThenTheMainScreen (){
		start ("math");
		Assert.True (game.splash.activeInHierarchy);
		Assert.False (game.mainScreen.activeSelf);
		run ("wait 5.9");
		Assert.True (game.splash.activeSelf);
		run ("wait 0.2");
		Assert.False (game.splash.activeSelf);
		Assert.True (game.mainScreen.activeInHierarchy);
	}

	[Fact]
	public void anOperationShowsTheLevelGrid (){
		// The grid for operation 3 holds 51 buttons labelled 1 to 51, only the first open and none
		// with progress.
		start ("math", "wait 7", "click showAllLevels 3");
		Assert.True (game.levelSelectionScreen.activeInHierarchy);
		Assert.Equal (51, game.levelContainer.transform.childCount);
		for (int n = 1; n <= 51; n++) {
			Assert.Equal (n + "", button (n).textlevel.text);
			Assert.Equal (n > 1, button (n).isLocked);
			Assert.Equal (n > 1, button (n).levelock.activeSelf);
			Assert.Equal (0, button (n).startprogress.fillAmount);
		}
	}

	[Fact]
	public void anOpenLevelStartsItsBoardAndALockedOneDoesNothing (){
		start ("math", "wait 7", "click showAllLevels 2", "level 1");
		// panels lists the four operation panels' activeSelf in order; showAllLevels 2 followed by
		// level 1 shows only the second.
		Assert.Equal (new[] { false, true, false, false }, panels);
		// After going back and choosing operation 1, level 2 is still locked, so its click must
		// leave the board hidden.
		run ("click backFromGame", "click backGame", "click showAllLevels 1", "level 2");
		Assert.False (game.blackBoard.activeSelf);
		run ("level 1");
		Assert.True (game.blackBoard.activeInHierarchy);
		Assert.Equal (new[] { true, false, false, false }, panels);
		Assert.Equal ("Level 1", game.levelText.text);
		Assert.NotEqual (0, rightTile ());
	}

	[Fact]
	public void theRightTileSettlesThenANewQuestionComes (){
		start ("math", "wait 7", "click showAllLevels 1", "level 1");
		var tile = drags[rightTile () - 1].transform;
		var home = tile.position;
		run ("drag " + rightTile ());
		Assert.Equal (drags[0].objName.transform.position, tile.position);
		Assert.Equal ("Idle", game.girlAnimator.trigger);
		Assert.True (drags[0].timerCount.activeSelf && drags[0].animationEffect.activeSelf && drags[0].fireEffect.activeSelf);
		run ("wait 4");
		Assert.Equal (home, tile.position);
		Assert.False (drags[0].timerCount.activeSelf);
		Assert.Equal (1, game.sublevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("SubLevelAdd-1", 0));
	}

	[Fact]
	public void aWrongTileMakesTheGirlSadAndSlidesHome (){
		start ("math", "wait 7", "click showAllLevels 1", "level 1");
		// Another tile than the right one: 1 gives 2, 2 gives 3 and 3 gives 1.
		int wrong = rightTile () % 3 + 1;
		var tile = drags[wrong - 1].transform;
		var home = tile.position;
		var question = game.questionBox1.text + " " + game.questionBox2.text;
		run ("drag " + wrong);
		Assert.Equal ("Sad", game.girlAnimator.trigger);
		Assert.True (drags[0].answerWrong.activeSelf);
		run ("wait 2");
		Assert.False (drags[0].answerWrong.activeSelf);
		// The tile slides, so it need only end near home.
		Assert.True (Vector3.Distance (home, tile.position) < 0.1f);
		Assert.Equal (question, game.questionBox1.text + " " + game.questionBox2.text);
		Assert.Equal (0, game.sublevel);
	}

	[Fact]
	public void fiveRightAnswersFinishALevel (){
		// Saved before the scene reads its settings, so that level 4 can be opened from the grid.
		PlayerPrefs.SetInt ("MainLevelAdd", 4);
		start ("math", "wait 7", "click showAllLevels 1", "level 4");
		for (int i = 0; i < 5; i++) {
			solve ();
		}
		Assert.True (game.nextLevelBox.activeInHierarchy);
		Assert.Equal ("5", game.levelTextBox.text);
		Assert.Equal (5, PlayerPrefs.GetInt ("MainLevelAdd", 1));
		// printed captures the console while the click runs.
		Assert.Contains ("an ad was asked for", printed (() => run ("click startNextLevel")));
		Assert.False (game.nextLevelBox.activeSelf);
		// The fifth level raises the operand floor: its questions draw from 10 up, and so do those of
		// the sixth when it is picked from the grid.
		void drawFromTen (){
			// Twenty questions, each checked and then replaced through startNextLevel.
			for (int i = 0; i < 20; i++) {
				Assert.True (int.Parse (game.questionBox1.text) >= 10 && int.Parse (game.questionBox2.text) >= 10);
				run ("click startNextLevel");
			}
		}
		drawFromTen ();
		for (int i = 0; i < 5; i++) {
			solve ();
		}
		// Once the fifth level is finished, level 6 can be picked from the grid.
		run ("click backFromGame", "level 6");
		drawFromTen ();
	}

	[Fact]
	public void theHandHintShowsInTheFirstGameOnly (){
		start ("math", "wait 7", "click showAllLevels 1", "level 1");
		Assert.True (game.hand.activeInHierarchy);
		// 11.9 s is 595 frames and 12.1 s is 605: the hint must leave in between.
		run ("wait 11.9");
		Assert.True (game.hand.activeSelf);
		run ("wait 0.2");
		Assert.False (game.hand.activeSelf);
		// A second game in the same run, and one after restart, both start without the hint.
		run ("click backFromGame", "level 1");
		Assert.False (game.hand.activeSelf);
		restart ("wait 7", "click showAllLevels 1", "level 1");
		Assert.False (game.hand.activeSelf);
	}

	[Fact]
	public void backReturnsToTheGridThenToTheMainScreen (){
		start ("math", "wait 7", "click showAllLevels 1", "level 1");
		solve ();
		run ("click backFromGame");
		Assert.False (game.blackBoard.activeSelf);
		Assert.True (game.levelSelectionScreen.activeInHierarchy);
		Assert.Equal (51, game.levelContainer.transform.childCount);
		// One solved question shows as 0.25 on the first button.
		Assert.Equal (0.25f, button (1).startprogress.fillAmount);
		run ("click backGame");
		Assert.True (game.mainScreen.activeInHierarchy);
		Assert.False (game.startScreen.activeSelf);
	}

	[Fact]
	public void closeAppEndsTheProgram (){
		// Main opens PlayerPrefs.txt in the working folder, so the test runs it in a fresh
		// temporary folder that is removed afterwards.
		var folder = Directory.CreateTempSubdirectory ().FullName;
		var cwd = Directory.GetCurrentDirectory ();
		var stdin = Console.In;
		try {
			Directory.SetCurrentDirectory (folder);
			// The loop must end at closeApp, so Main returns 0 without running the third line and
			// the start screen stays hidden.
			Console.SetIn (new StringReader ("wait 7\nclick closeApp\nclick showAllLevels 1\n"));
			Assert.Equal (0, Program.Main (new[] { "math" }));
			Assert.True (game.mainScreen.activeSelf);
			Assert.False (game.startScreen.activeSelf);
		} finally {
			// Console input and the working folder are put back even when an assertion fails.
			Console.SetIn (stdin);
			Directory.SetCurrentDirectory (cwd);
			Directory.Delete (folder, true);
		}
	}

	[Fact]
	public void progressSurvivesARestart (){
		start ("math", "wait 7", "click showAllLevels 1", "level 1");
		solve ();
		restart ("wait 7", "click showAllLevels 1");
		// The fill is read back from the saved settings after the scene is built again.
		Assert.Equal (0.25f, button (1).startprogress.fillAmount);
	}

	[Fact]
	public void theSimpleRoundPosesAQuestionAndJudgesTheDrop (){
		start ("simple");
		// Program.tiles still holds a DraggableSH[] at run time, so the cast works.
		var round = (GameControllerSH)Program.controller;
		var tiles = (DraggableSH[])Program.tiles;
		var texts = new[] { round.answerBox1, round.answerBox2, round.answerBox3 };
		Assert.True (round.mainScreen.activeSelf);
		Assert.False (round.startScreen.activeSelf);
		int result, right, wrong;
		for (int k = 1; k <= 4; k++) {
			run ("click switchGame " + k);
			Assert.Equal (new[] { k == 1, k == 2, k == 3, k == 4 }, new[] { round.gameaddition.activeSelf, round.gamesubstract.activeSelf, round.gamemultiply.activeSelf, round.gamedivision.activeSelf });
			// Operands lie in 0..8, or 1..8 for operation 4; apply's answer must be among the
			// labels, and each label must match its tile's myNumber.
			Assert.All (new[] { round.questionBox1.text, round.questionBox2.text }, operand => Assert.InRange (int.Parse (operand), k == 4 ? 1 : 0, 8));
			Assert.Contains (apply (k, round.questionBox1.text, round.questionBox2.text) + "", texts.Select (text => text.text));
			Assert.Equal (texts.Select (text => text.text), tiles.Select (tile => tile.myNumber + ""));
		}
		// A decoy may show the right number too: draw until a tile shows a wrong one.
		do {
			run ("click switchGame 1");
			result = apply (1, round.questionBox1.text, round.questionBox2.text);
			right = Array.FindIndex (tiles, tile => tile.myNumber == result);
			wrong = Array.FindIndex (tiles, tile => tile.myNumber != result);
		} while (wrong < 0);
		var home = tiles[wrong].transform.position;
		// A wrong drop leaves the tile at home; a right one leaves it on the slot and hides the
		// slot.
		run ("drag " + (wrong + 1));
		Assert.Equal (home, tiles[wrong].transform.position);
		run ("drag " + (right + 1));
		Assert.Equal (tiles[0].objName.transform.position, tiles[right].transform.position);
		Assert.False (tiles[0].objName.activeSelf);
		run ("click back");
		Assert.True (round.mainScreen.activeSelf);
		Assert.False (round.startScreen.activeSelf);
	}

	[Fact]
	public void theCameraFliesWithTheKeysAndTurnsWithTheMouse (){
		// Holding W and D for 1 s (50 frames) brings the camera to (10, 0, 10); mouse X of 1 for
		// 0.36 s (18 frames) turns it to 90 degrees about y.
		start ("fly", "hold W,D 1");
		near (new Vector3 (10, 0, 10), camera.position);
		run ("look 1 0 0.36");
		near (new Vector3 (0, 90, 0), camera.localEulerAngles);
		run ("hold W,LeftShift 1", "hold S,A,Space 0.5");
		near (new Vector3 (15, -5, 15), camera.position);
	}
}
