/*
 * Checks game rules through whole play sessions. Every generated question must show its answer on
 * exactly one tile, and the level grid must follow the saved unlocks and sub-level progress.
 * Replaying a level must not lower saved progress, and the simple round must ignore game numbers
 * outside 1 to 4. The fly camera must move level and turn only with the right button. Tests that
 * need saved state write PlayerPrefs before start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class Rules : Play {

	[Fact]
	public void eachQuestionShowsItsAnswerOnOneTileOnly (){
		start ("math", "wait 7");
		for (int k = 1; k <= 4; k++) {
			run ("click showAllLevels " + k, "level 1");
			// 75 draws for each operation sample the random questions. Subtraction must stay
			// positive and division must have a divisor of at least 1.
			for (int draw = 0; draw < 75; draw++) {
				run ("click startNextLevel");
				int a = int.Parse (game.questionBox1.text), b = int.Parse (game.questionBox2.text);
				Assert.True (k != 2 || a - b >= 1, a + " - " + b);
				Assert.True (k != 4 || b >= 1, a + " / " + b);
				// A tile counts if either its label text or its drag number equals the answer, and
				// only one of the three may.
				Assert.Single (Enumerable.Range (0, 3), i => labels[i].text == answer () + "" || drags[i].myNumber == answer ());
				Assert.Equal (answer (), drags[rightTile () - 1].myNumber);
			}
			run ("click backFromGame", "click backGame");
		}
	}

	[Fact]
	public void theGridOpensLevelsUpToTheSavedUnlock (){
		string[] operations = { "Add", "Sub", "Mul", "Div" };
		// With 0 saved, level 1 is still open.
		int[] unlock = { 0, 2, 3, 4 };
		for (int k = 0; k < 4; k++) {
			PlayerPrefs.SetInt ("MainLevel" + operations[k], unlock[k]);
			PlayerPrefs.SetInt ("SubLevel" + operations[k] + "-1", k + 1);
			PlayerPrefs.SetInt ("SubLevel" + operations[k] + "-2", 3 - k);
		}
		start ("math", "wait 7");
		for (int k = 0; k < 4; k++) {
			run ("click showAllLevels " + (k + 1));
			for (int n = 1; n <= 51; n++) {
				// Level 1 is always open. With an unlock of 2, levels 1 and 2 are open and levels
				// 3 to 51 are locked, and the lock overlay must match isLocked.
				Assert.Equal (n > 1 && n > unlock[k], button (n).isLocked);
				Assert.Equal (button (n).isLocked, button (n).levelock.activeSelf);
			}
			// Sub-level progress fills a quarter for each point: for Add, a saved 1 gives 0.25 on
			// level 1 and a saved 3 gives 0.75 on level 2.
			Assert.Equal ((k + 1) / 4f, button (1).startprogress.fillAmount);
			Assert.Equal ((3 - k) / 4f, button (2).startprogress.fillAmount);
			run ("click backGame");
		}
	}

	[Fact]
	public void replayingAnEarlierLevelLowersNoProgress (){
		PlayerPrefs.SetInt ("MainLevelAdd", 10);
		PlayerPrefs.SetInt ("SubLevelAdd-2", 3);
		start ("math", "wait 7", "click showAllLevels 1", "level 2");
		// Level 2 already has 3 saved, so one solve must not overwrite it with a lower count.
		solve ();
		Assert.Equal (3, PlayerPrefs.GetInt ("SubLevelAdd-2", 0));
		for (int i = 0; i < 4; i++) {
			solve ();
		}
		// After five solves in all, the level box shows 3 while the saved main unlock stays at 10.
		Assert.Equal ("3", game.levelTextBox.text);
		Assert.Equal (10, PlayerPrefs.GetInt ("MainLevelAdd", 1));
	}

	[Fact]
	public void theSimpleRoundIgnoresANumberOtherThanOneToFour (){
		start ("simple", "click switchGame 3");
		var screen = printed (Program.show);
		// 0 and 5 lie outside 1 to 4, so the printed screen must stay as game 3 left it.
		run ("click switchGame 0", "click switchGame 5");
		Assert.Equal (screen, printed (Program.show));
	}

	[Fact]
	public void theCameraMovesLevelWhenPitchedAndTurnsOnlyWithTheRightButton (){
		start ("fly", "look 0 -1 0.2");
		near (new Vector3 (50, 0, 0), camera.localEulerAngles);
		run ("hold W 1");
		// 10 units along a view 50 degrees down, kept level: 10 cos 50 forward.
		near (new Vector3 (0, 0, 6.4279f), camera.position);
		var angles = camera.localEulerAngles;
		// Mouse movement without the right button held must leave the angles unchanged.
		Input.mouseX = Input.mouseY = 3;
		run ("wait 0.2");
		Assert.Equal (angles, camera.localEulerAngles);
	}
}
