using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One button of the level grid, built by GameController.showAllLevels.
/// </summary>
public class LevelElement : MonoBehaviour {

	public GameController gameController;
	// The 1-based level that this button stands for.
	public int levelCount;
	public Text textlevel;
	public GameObject levelock;
	public bool isLocked;
	public Image startprogress;

	// The button's click handler: a locked level does nothing.
	public void selectLevel(){
		if (!isLocked) {
			gameController.switchGame (levelCount);
		}
	}
}
