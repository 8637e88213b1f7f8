/*
 * Runs an arithmetic quiz with four modes (addition, subtraction, multiplication and division),
 * each with its own progress saved in PlayerPrefs. Start shows a six-second splash. showAllLevels
 * then sets currentGame and builds a grid of level buttons with saved fill and lock state.
 * switchGame starts a level, and each *Logic method writes a question and three candidate answers
 * into both the text boxes and the Draggable numbers. Each nextLevel call moves one question
 * forward; the fifth finishes the level, and startNextLevel draws the next one. The methods share
 * currentGame, mainlevel, sublevel, incAddValue and expectedResult, so switchGame must follow
 * showAllLevels.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    public Text levelText, levelTextBox;
    GameObject obj;
	RectTransform MyRect;

	/// <summary>
	/// Candidate value that FixedUpdate compares with expectedResult; setting it changes
	/// isCorrectAnswer only after the next fixed step.
	/// </summary>
	public int selectedNumber;
	/// <summary>
	/// Answer to the question on screen, rewritten by every *Logic call. The starting 2 only
	/// matters before the first question is drawn.
	/// </summary>
	private int expectedResult=2;

	/// <summary>
	/// Derived flag recomputed in every FixedUpdate, so any value written to it directly is
	/// overwritten on the next physics step.
	/// </summary>
	public bool isCorrectAnswer;
	public bool dragOnSurfaces = true;

	public Text questionBox1,questionBox2,answerBox,answerBox1,answerBox2,answerBox3;
	public Draggable answerBoxDrag1,answerBoxDrag2,answerBoxDrag3;
	public GameObject mainScreen,startScreen,gameaddition,gamesubtraction,gamemultiply,gamedivide,Backobject;

	/// <summary>
	/// Operation code read by every switch here: 1 addition, 2 subtraction, 3 multiplication, 4
	/// division. Only showAllLevels assigns it; any other value matches no case and nothing
	/// operation-specific runs.
	/// </summary>
	public int currentGame;

	/// <summary>
	/// mainlevel is the 1-based level being played and also the top of the operand range in tens;
	/// sublevel counts questions done in that level, 0 to 4, and wraps to 0 on the fifth.
	/// </summary>
	public int mainlevel,sublevel;
    /// <summary>
    /// Tens value of the smallest operand for whichever mode is active; it is passed as the first
    /// argument to every *Logic call, loaded by switchGame and raised by nextLevel.
    /// </summary>
    private int incAddValue;
    public int mainlevelSub, sublevelSub;
    private int incSubValue;
    public int mainlevelMul, sublevelMul;
    private int incMulValue;
    public int mainlevelDiv, sublevelDiv;
    private int incDivValue;

    private int qValue1, qValue2;

    public GameObject nextLevelBox,levelElementObj,blackBoard,levelSelectionScreen,levelContainer;
    public Animator girlAnimator;

    public GameObject mainLevelParticles,girl,splash,hand;

    /// <summary>
    /// Number of buttons showAllLevels builds, labelled 1 to levelCount.
    /// </summary>
    public int levelCount=51;

    /// <summary>
    /// Last level picked in the grid; switchGame copies it into mainlevel.
    /// </summary>
    private int selectedLevel = 1;

    /// <summary>
    /// True only on a launch where HandAnime was still unset; the first switchGame or nextLevel
    /// call shows the hand and clears it.
    /// </summary>
    public bool handHelpShown;

    // Use this for initialization
    void Start () {
        // Opening state: gameplay objects hidden and menu particles on. Each of the four init
        // calls that follow only hides nextLevelBox.
        girl.SetActive(false);
        blackBoard.SetActive(false);
        levelSelectionScreen.SetActive(false);
        mainLevelParticles.SetActive(true);
        hand.SetActive(false);

        initAddLevels();
        initMulLevels();
        initDivLevels();
        initSubLevels();

        startSplash();

        // Invoke finds the method by its name string, so renaming stopSplash would leave the
        // splash up over the main screen.
        Invoke("stopSplash", 6);

        // HandAnime is a first-run marker. When it is missing it reads 0, is set to 1 and the hint
        // is armed; every later launch reads 1 and skips the hint.
        if (PlayerPrefs.GetInt("HandAnime", 0) == 1)
        {
            handHelpShown = false;
        }
        else
        {
            PlayerPrefs.SetInt("HandAnime", 1);
            handHelpShown = true;
        }
    }

    public void closeApp()
    {
        // Application.Quit has no effect in the Unity editor, only in a built player.
        Application.Quit();
    }

    public void makeSad()
    {
        // These trigger names must match trigger parameters in the girl's Animator controller, or
        // the call has no visible effect.
        girlAnimator.SetTrigger("Sad");
    }

    public void makeSpeak()
    {
        girlAnimator.SetTrigger("Speak");
    }

    public void makeIdle()
    {
        girlAnimator.SetTrigger("Idle");
    }

    public void initAddLevels()
    {
		
        // All four init methods do only this, so a freshly drawn question is never covered by a
        // leftover next-level prompt.
        nextLevelBox.SetActive(false);
    }

    public void initSubLevels()
    {
       
        nextLevelBox.SetActive(false);
    }

    public void initDivLevels()
	{
		
        nextLevelBox.SetActive(false);
    }

    public void initMulLevels()
	{
        nextLevelBox.SetActive(false);
    }

    public void backGame()
    {
        // Returns to the main menu from the level grid and turns back on the menu particles that
        // showAllLevels switched off.
        hand.SetActive(false);
        girl.SetActive(false);
        mainLevelParticles.SetActive(true);
        mainScreen.SetActive(true);
        startScreen.SetActive(false);
    }

    public void backFromGame()
    {
        hand.SetActive(false);
        girl.SetActive(false);
        // Rebuilds the grid for the same mode, so the fill bars and locks show whatever was saved
        // during play.
        showAllLevels(currentGame);
        blackBoard.SetActive(false);
    }

    public void showAllLevels(int k)
    {
        hand.SetActive(false);
        mainLevelParticles.SetActive(false);
        startScreen.SetActive(true);
        mainScreen.SetActive(false);
        // The only place currentGame is set; switchGame, nextLevel and startNextLevel all read it
        // from here.
        currentGame = k;
        levelSelectionScreen.SetActive(true);

        // Destroy is deferred until the end of the frame, so the old children keep their indexes
        // during this loop and j reaches every one; they vanish after the new elements are added.
        for(int j=0;j<levelContainer.transform.childCount; j++)
        {
            Destroy(levelContainer.transform.GetChild(j).gameObject);
        }


        // i is a 0-based index used for the unlock test, while the button shows and stores i + 1
        // as its level number.
        for(int i=0;i<levelCount; i++)
        {
            GameObject newLevelElement = Instantiate(levelElementObj, levelContainer.transform);

            newLevelElement.GetComponent<LevelElement>().gameController = this;
            newLevelElement.GetComponent<LevelElement>().levelCount = i + 1;
            newLevelElement.GetComponent<LevelElement>().textlevel.text = "" + (i + 1);

            // Level 1 is always open, whatever is saved; only its fill bar depends on stored
            // progress.
            if(i==0)
            {
                newLevelElement.GetComponent<LevelElement>().levelock.SetActive(false);
                newLevelElement.GetComponent<LevelElement>().isLocked = false;
                if(currentGame==1)
                {
                    // The key has the form SubLevelAdd-1. Its value counts questions done in that
                    // level, at most 4, so dividing by 4 gives a 0 to 1 fill; a saved 2 draws a
                    // half bar.
                    float currentSublevelAdd = PlayerPrefs.GetInt("SubLevelAdd" + "-" + (i + 1), 0);
                    Debug.Log("Sub " + i + "- " + currentSublevelAdd + " " + currentSublevelAdd / 5f);

                    newLevelElement.GetComponent<LevelElement>().startprogress.fillAmount = currentSublevelAdd / 4f;
                }
                else if(currentGame == 2)
                {
                    float currentSublevelSub = PlayerPrefs.GetInt("SubLevelSub" + "-" + (i + 1), 0);

                    newLevelElement.GetComponent<LevelElement>().startprogress.fillAmount = currentSublevelSub / 4f;
                }
                else if (currentGame == 3)
                {
                    float currentSublevelMul = PlayerPrefs.GetInt("SubLevelMul" + "-" + (i + 1), 0);

                    newLevelElement.GetComponent<LevelElement>().startprogress.fillAmount = currentSublevelMul / 4f;
                }
                else if (currentGame == 4)
                {
                    float currentSublevelDiv = PlayerPrefs.GetInt("SubLevelDiv" + "-" + (i + 1), 0);

                    newLevelElement.GetComponent<LevelElement>().startprogress.fillAmount = currentSublevelDiv / 4f;
                }
            }
            else
            {
                // Outside modes 1 to 4 nothing below runs, and buttons after the first keep the
                // lock and fill state of the prefab.
                if(currentGame==1)
                {
                    float currentSublevelAdd = PlayerPrefs.GetInt("SubLevelAdd" + "-" + (i + 1), 0);
                    Debug.Log("Sub " + i + "- " + currentSublevelAdd + " " + currentSublevelAdd / 5f);

                    newLevelElement.GetComponent<LevelElement>().startprogress.fillAmount = currentSublevelAdd / 4f;

                    // MainLevelAdd is the highest level reached, default 1. Index i opens when i <
                    // that value, meaning level i + 1 <= highest; with 3 saved, levels 1 to 3 are
                    // open and 4 onward are locked.
                    int currentAddLevel = PlayerPrefs.GetInt("MainLevelAdd", 1);
                    if (i < currentAddLevel)
                    {
                        newLevelElement.GetComponent<LevelElement>().levelock.SetActive(false);
                        newLevelElement.GetComponent<LevelElement>().isLocked = false;
                    }
                    else
                    {
                        newLevelElement.GetComponent<LevelElement>().levelock.SetActive(true);
                        newLevelElement.GetComponent<LevelElement>().isLocked = true;
                    }
                }
                else if (currentGame == 2)
                {
                    // Same fill and unlock rule as addition, read from the subtraction keys.
                    float currentSublevelSub = PlayerPrefs.GetInt("SubLevelSub" + "-" + (i + 1), 0);

                    newLevelElement.GetComponent<LevelElement>().startprogress.fillAmount = currentSublevelSub / 4f;

                    int currentSubLevel = PlayerPrefs.GetInt("MainLevelSub", 1);
                    if (i < currentSubLevel)
                    {
                        newLevelElement.GetComponent<LevelElement>().levelock.SetActive(false);
                        newLevelElement.GetComponent<LevelElement>().isLocked = false;
                    }
                    else
                    {
                        newLevelElement.GetComponent<LevelElement>().levelock.SetActive(true);
                        newLevelElement.GetComponent<LevelElement>().isLocked = true;
                    }
                }
                else if (currentGame == 3)
                {
                    // Same rule again with the multiplication keys.
                    float currentSublevelMul = PlayerPrefs.GetInt("SubLevelMul" + "-" + (i + 1), 0);

                    newLevelElement.GetComponent<LevelElement>().startprogress.fillAmount = currentSublevelMul /4f;

                    int currentMulLevel = PlayerPrefs.GetInt("MainLevelMul", 1);

                   if(i< currentMulLevel)
                    {
                        newLevelElement.GetComponent<LevelElement>().levelock.SetActive(false);
                        newLevelElement.GetComponent<LevelElement>().isLocked = false;
                    }
                    else
                    {
                        newLevelElement.GetComponent<LevelElement>().levelock.SetActive(true);
                        newLevelElement.GetComponent<LevelElement>().isLocked = true;
                    }
                }
                else if (currentGame == 4)
                {
                    // Same rule again with the division keys.
                    float currentSublevelDiv = PlayerPrefs.GetInt("SubLevelDiv" + "-" + (i + 1), 0);

                    newLevelElement.GetComponent<LevelElement>().startprogress.fillAmount = currentSublevelDiv / 4f;

                    int currentDivLevel = PlayerPrefs.GetInt("MainLevelDiv", 1);

                    if (i < currentDivLevel)
                    {
                        newLevelElement.GetComponent<LevelElement>().levelock.SetActive(false);
                        newLevelElement.GetComponent<LevelElement>().isLocked = false;
                    }
                    else
                    {
                        newLevelElement.GetComponent<LevelElement>().levelock.SetActive(true);
                        newLevelElement.GetComponent<LevelElement>().isLocked = true;
                    }

                }

                
            }

            
        }
    }

    public void startSplash()
    {
        splash.SetActive(true);
        mainScreen.SetActive(false);
    }

    public void stopSplash()
    {
        splash.SetActive(false);
        // Called by name from the Invoke in Start, six seconds after the splash appears.
        mainScreen.SetActive(true);
    }

    public void showHand()
    {
        hand.SetActive(true);
    }

    public void hideHand()
    {
        // Called by name through Invoke twelve seconds after showHand, even if the player has left
        // the level by then.
        hand.SetActive(false);
    }

    public void switchGame(int levelSelected)
	{
        // Starts level levelSelected in the mode chosen by the last showAllLevels call, since
        // currentGame is only read here.
        girl.SetActive(true);
        Debug.Log("Starting Game in Switch");
        selectedLevel = levelSelected;
        mainlevel = selectedLevel;
        // The hand hint appears once per first-run launch, either here or in nextLevel, whichever
        // runs first.
        if(handHelpShown)
        {
            showHand();
            Invoke("hideHand", 12);
            handHelpShown = false;
        }
        levelSelectionScreen.SetActive(false);
        blackBoard.SetActive(true);
        switch (currentGame)
		{
		case 1:
			// Starting a level always resets its in-level count to 0; the saved SubLevel value
			// only drives the grid's fill bar.
			sublevel = 0;	
			// incAddValue is shared by all four games. Each game reads its own key, saved by
			// nextLevel at the last multiple of five, which defaults to 0 below level 5.
			incAddValue = PlayerPrefs.GetInt("IncAddValue"+"-"+ (mainlevel - mainlevel % 5), 0);

			gameaddition.SetActive (true);
            gamesubtraction.SetActive (false);
			gamemultiply.SetActive (false);
			mainScreen.SetActive (false);
			gamedivide.SetActive (false);
            startScreen.SetActive (true);
			levelText.text = "Level " + mainlevel;
			initAddLevels ();
			// With level 7 and a saved floor of 1, addLogic draws each operand from 10 to 69.
			addLogic(incAddValue,mainlevel);
			
			break;
		case 2:
			sublevel = 0;	
			// Same flow as addition; only the PlayerPrefs key for the floor differs.
			incAddValue = PlayerPrefs.GetInt("IncSubValue"+"-"+(mainlevel - mainlevel % 5), 0);

			gameaddition.SetActive (false);
			gamesubtraction.SetActive (true);
			gamemultiply.SetActive (false);
			gamedivide.SetActive (false);
			mainScreen.SetActive (false);
			startScreen.SetActive (true);
			levelText.text = "Level " + mainlevel;
			initSubLevels ();
			subtractLogic (incAddValue, mainlevel);
			break;
		case 3:
			sublevel = 0;	
			// Multiplication reads its floor from its own key into the same shared field.
			incAddValue = PlayerPrefs.GetInt("IncMulValue"+"-"+(mainlevel - mainlevel % 5), 0);

            gameaddition.SetActive (false);
			gamesubtraction.SetActive (false);
			gamemultiply.SetActive (true);
			gamedivide.SetActive (false);
			mainScreen.SetActive (false);
			startScreen.SetActive (true);
			initMulLevels ();
			levelText.text = "Level " + mainlevel;
			multiplyLogic(incAddValue,mainlevel);
			break;
		case 4:
			sublevel = 0;	
			// Division does the same with its own key before drawing the first question.
			incAddValue = PlayerPrefs.GetInt("IncDivValue" +"-"+ (mainlevel - mainlevel % 5),0);

            gameaddition.SetActive (false);
			gamesubtraction.SetActive (false);
			gamemultiply.SetActive (false);
			gamedivide.SetActive (true);
			mainScreen.SetActive (false);
			startScreen.SetActive (true);
			levelText.text = "Level " + mainlevel;
			initDivLevels ();
			divisionLogic (incAddValue, mainlevel);
			
			break;
		}
        Debug.Log("Starting Game in Switch Done");
    }

	/// <summary>
	/// Counts one more question in the current mode. The fifth call for a level finishes it: no new
	/// question is drawn here, and nextLevelBox stays up until startNextLevel runs.
	/// </summary>
	public void nextLevel(){
        girl.SetActive(true);
        if (handHelpShown)
        {
            showHand();
            Invoke("hideHand", 12);
            handHelpShown = false;
        }

        switch (currentGame){
		case 1:
			sublevel++;
			// Example: on level 2 with sublevel 4, the call makes it 5, which wraps to 0 and moves
			// to level 3. SubLevelAdd-2 keeps its saved 4, which draws a full bar.
			if (sublevel % 5 == 0) {
				sublevel = 0;
				mainlevel++;

				

				// Every fifth main level raises the operand floor by 10 (incAddValue * 10). For
				// example, reaching level 5 with incAddValue 0 makes it 1, so addition operands
				// come from 10..49. The value is saved under the new level's key, which switchGame
				// reads when that level or one of the next four is picked.
				if(mainlevel%5==0)
				{
					incAddValue++;
					PlayerPrefs.SetInt ("IncAddValue"+"-"+ mainlevel, incAddValue);
				}
				levelText.text = "Level " + mainlevel;
				levelTextBox.text = mainlevel + "";
				nextLevelBox.SetActive (true);

				// The unlock mark only ever rises, so replaying an earlier level never locks later
				// ones again.
				if(PlayerPrefs.GetInt("MainLevelAdd", 1)< mainlevel)
				{
					PlayerPrefs.SetInt ("MainLevelAdd", mainlevel);
				}
			} else {

                
                // Partial progress is stored against the level being played, and only when it
                // beats the saved best. Replaying a level therefore never lowers its bar.
                if (PlayerPrefs.GetInt("SubLevelAdd" + "-" + mainlevel, 0) < sublevel)
                {
                    PlayerPrefs.SetInt("SubLevelAdd" + "-" + mainlevel, sublevel);
                }
				// A question inside the level: draws the next one at the same level and floor.
				addLogic (incAddValue, mainlevel);
			}
			break;
		case 2:
			sublevel++;
			// Same flow as addition, with the floor saved under IncSubValue and the unlock mark
			// under MainLevelSub.
			if (sublevel % 5 == 0) {
				sublevel = 0;
				mainlevel++;
				if(mainlevel%5==0)
				{
					incAddValue++;
					PlayerPrefs.SetInt ("IncSubValue"+"-"+ mainlevel, incAddValue);
				}
				levelText.text = "Level " + mainlevel;
				levelTextBox.text = mainlevel + "";
				nextLevelBox.SetActive (true);

				if(PlayerPrefs.GetInt("MainLevelSub", 1)< mainlevel)
				{
					PlayerPrefs.SetInt ("MainLevelSub", mainlevel);
				}
			} else {

                if (PlayerPrefs.GetInt("SubLevelSub" + "-" + mainlevel, 0) < sublevel)
                {
                    PlayerPrefs.SetInt("SubLevelSub" + "-" + mainlevel, sublevel);
                }

                subtractLogic (incAddValue, mainlevel);
			}
			break;
		case 3:
			sublevel++;
			// Same flow with the multiplication keys.
			if (sublevel % 5 == 0) {
				sublevel = 0;
				mainlevel++;

				if(mainlevel%5==0)
				{
					incAddValue++;
					PlayerPrefs.SetInt ("IncMulValue"+"-"+ mainlevel, incAddValue);
				}
				levelText.text = "Level " + mainlevel;
				levelTextBox.text = mainlevel + "";
				nextLevelBox.SetActive (true);

				if(PlayerPrefs.GetInt("MainLevelMul", 1)< mainlevel)
				{
					PlayerPrefs.SetInt ("MainLevelMul", mainlevel);
				}
			} else {

                if (PlayerPrefs.GetInt("SubLevelMul" + "-" + mainlevel, 0) < sublevel)
                {
                    PlayerPrefs.SetInt("SubLevelMul" + "-" + mainlevel, sublevel);
                }

                multiplyLogic (incAddValue, mainlevel);
			}
			break;
		case 4:
			sublevel++;
			// Same flow with the division keys.
			if (sublevel % 5 == 0) {
				sublevel = 0;
				mainlevel++;
				if(mainlevel%5==0)
				{
					incAddValue++;
					PlayerPrefs.SetInt ("IncDivValue"+"-"+ mainlevel, incAddValue);
				}
				levelText.text = "Level " + mainlevel;
				levelTextBox.text = mainlevel + "";
				nextLevelBox.SetActive (true);

				if(PlayerPrefs.GetInt("MainLevelDiv", 1)< mainlevel)
				{
					PlayerPrefs.SetInt ("MainLevelDiv", mainlevel);
				}
			} else {

                if (PlayerPrefs.GetInt("SubLevelDiv" + "-" + mainlevel, 0) < sublevel)
                {
                    PlayerPrefs.SetInt("SubLevelDiv" + "-" + mainlevel, sublevel);
                }

                divisionLogic (incAddValue, mainlevel);
			}
			break;
		}
	}
			
	public void startNextLevel()
	{
        // The ad is shown before the new question is drawn. The question uses the mainlevel and
        // incAddValue that nextLevel left; sublevel is already 0 from that call.
        Advertisement.Show();
        switch (currentGame){
		case 1:
			addLogic (incAddValue, mainlevel); 
			break;
		case 2:
			subtractLogic(incAddValue,mainlevel);
			break;
		case 3:
			multiplyLogic (incAddValue, mainlevel);
			break;
		case 4:
			divisionLogic(incAddValue,mainlevel);
			break;
		}
        // Hiding the prompt last leaves the freshly drawn question visible beneath it.
        nextLevelBox.SetActive(false);
    }



	public void addLogic(int selectedIncAddValue,int selectedMainLevel)
	{

        // Random.Range with ints includes the minimum and excludes the maximum. Level 1 with floor
        // 0 gives operands 0 to 9, so sums run from 0 to 18.
        qValue1 = Random.Range(selectedIncAddValue*10,selectedMainLevel*10);
		qValue2 = Random.Range(selectedIncAddValue * 10, selectedMainLevel * 10);
		expectedResult = qValue1 + qValue2;
		questionBox1.text = qValue1 + "";
		questionBox2.text = qValue2 + "";

        // randomBox is 0, 1 or 2: 1 puts the answer in box 1, 2 in box 2 and 0 in box 3, each with
        // a one-in-three chance.
        int randomBox=Random.Range(0,3);

        if(randomBox==1)
        {
            answerBox1.text = expectedResult + "";
            // Each wrong answer keeps one real operand and swaps the other for a fresh draw, so it
            // stays in the same size range as the true sum.
            int v1 = Random.Range(selectedIncAddValue * 10, selectedMainLevel * 10)+qValue1;
            int v2 = Random.Range(selectedIncAddValue * 10, selectedMainLevel * 10)+qValue2;
            // A distractor equal to the answer is raised by 1. After both checks neither equals
            // expectedResult, so exactly one box holds the right value.
            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox2.text = v1 + "";
            answerBox3.text = v2 + "";


            // myNumber mirrors each box's text, so a dragged box carries the number shown on it.
            answerBoxDrag1.myNumber = expectedResult;
            answerBoxDrag2.myNumber = v1;
            answerBoxDrag3.myNumber = v2;

        }
        else if (randomBox == 2)
        {
            answerBox2.text = expectedResult + "";
           
            int v1 = Random.Range(selectedIncAddValue * 10, selectedMainLevel * 10) + qValue1;
            int v2 = Random.Range(selectedIncAddValue * 10, selectedMainLevel * 10) + qValue2;

            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox1.text = v1 + "";
            answerBox3.text = v2 + "";

           
            answerBoxDrag1.myNumber = v1;
            answerBoxDrag3.myNumber = v2;
            answerBoxDrag2.myNumber = expectedResult;

        }
        else
        {
            answerBox3.text = expectedResult + "";
            int v1 = Random.Range(selectedIncAddValue * 10, selectedMainLevel * 10) + qValue1;
            int v2 = Random.Range(selectedIncAddValue * 10, selectedMainLevel * 10) + qValue2;

            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox2.text = v1 + "";
            // In this branch v2 goes to box 1 and v1 to box 2; text and myNumber follow the same
            // pairing.
            answerBox1.text = v2 + "";

            answerBoxDrag3.myNumber = expectedResult;
            answerBoxDrag1.myNumber = v2;
            answerBoxDrag2.myNumber = v1;

        }

        
	}


	public void subtractLogic(int selectedIncSubValue,int selectedMainLevel)
	{
        // The first operand lies between floor*10+1 and mainlevel*10-2. Level 1 with floor 0 gives
        // 1 to 8.
        qValue1 = Random.Range((selectedIncSubValue * 10+1), selectedMainLevel*10-1);
        // The second operand is drawn below the first, so the difference is at least 1. With a
        // first operand of 6, it is 0 to 5 and the answer is 1 to 6.
        qValue2 = Random.Range((selectedIncSubValue * 10), qValue1);
        expectedResult = qValue1 - qValue2;
		questionBox1.text = qValue1 + "";
		questionBox2.text = qValue2 + "";

        int randomBox = UnityEngine.Random.Range(0, 3);

        if (randomBox == 1)
        {
            answerBox1.text = expectedResult + "";

            // v1 subtracts the real second operand from a fresh first operand. v2 subtracts a
            // fresh second operand from the real first one, so v2 is always at least 1.
            int v1 = Random.Range((selectedIncSubValue * 10+1), selectedMainLevel * 10-1) - qValue2;
            int v2 = qValue1  - Random.Range((selectedIncSubValue * 10), qValue1);

            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox2.text = v1 + "";
            answerBox3.text = v2 + "";

           
            // Box 1 holds the answer; v1 and v2 fill boxes 2 and 3, and myNumber matches the text.
            answerBoxDrag1.myNumber = expectedResult;
            answerBoxDrag2.myNumber = v1;
            answerBoxDrag3.myNumber = v2;

        }
        else if (randomBox == 2)
        {
            answerBox2.text = expectedResult + "";


            int v1 = Random.Range((selectedIncSubValue * 10+1), selectedMainLevel * 10-1) - qValue2;
            int v2 = qValue1  - Random.Range((selectedIncSubValue * 10), qValue1);

            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox1.text = v1 + "";
            answerBox3.text = v2 + "";

            
            answerBoxDrag2.myNumber = expectedResult;
            answerBoxDrag1.myNumber = v1;
            answerBoxDrag3.myNumber = v2;

        }
        else
        {
            answerBox3.text = expectedResult + "";

            int v1 = Random.Range((selectedIncSubValue * 10+1), selectedMainLevel * 10-1) - qValue2;
            int v2 = qValue1  - Random.Range((selectedIncSubValue * 10), qValue1);

            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox2.text = v1 + "";
            answerBox1.text = v2 + "";

           
            // Box 3 holds the answer here, with v2 in box 1 and v1 in box 2, the same pairing used
            // for the text.
            answerBoxDrag3.myNumber = expectedResult;
            answerBoxDrag1.myNumber = v2;
            answerBoxDrag2.myNumber = v1;

        }
	}

	public void multiplyLogic(int selectedIncMulValue,int selectedMainLevel)
	{
        // The factors come from different ranges: level 3 with floor 0 gives a first factor of 0
        // to 29 and a second of 0 to 14.
        qValue1 = Random.Range(selectedIncMulValue * 10, selectedMainLevel * 10);
		qValue2 = Random.Range(selectedIncMulValue * 5, selectedMainLevel * 5);
		expectedResult = qValue1 * qValue2;
		questionBox1.text = qValue1 + "";
		questionBox2.text = qValue2 + "";

        int randomBox = UnityEngine.Random.Range(0, 3);

        if (randomBox == 1)
        {
            answerBox1.text = expectedResult + "";
            // Each wrong product keeps one real factor: v1 keeps qValue2 and v2 keeps qValue1.
            int v1 = Random.Range((selectedIncMulValue * 10), selectedMainLevel * 10) * qValue2;
            int v2 = Random.Range((selectedIncMulValue * 5), selectedMainLevel * 5) * qValue1;

            // When qValue2 is 0, v1 and the answer are both 0, so v1 becomes 1.
            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox2.text = v1 + "";
            answerBox3.text = v2 + "";

           
            // myNumber is set to the same values as the text, box by box.
            answerBoxDrag1.myNumber = expectedResult;
            answerBoxDrag2.myNumber = v1;
            answerBoxDrag3.myNumber = v2;

        }
        else if (randomBox == 2)
        {
            answerBox2.text = expectedResult + "";
            int v1 = Random.Range((selectedIncMulValue * 10), selectedMainLevel * 10) * qValue2;
            int v2 = Random.Range((selectedIncMulValue * 5), selectedMainLevel * 5) * qValue1;

            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox1.text = v1 + "";
            answerBox3.text = v2 + "";

           
            answerBoxDrag2.myNumber = expectedResult;
            answerBoxDrag1.myNumber = v1;
            answerBoxDrag3.myNumber = v2;

        }
        else
        {
            answerBox3.text = expectedResult + "";
            int v1 = Random.Range((selectedIncMulValue * 10), selectedMainLevel * 10) * qValue2;
            int v2 = Random.Range((selectedIncMulValue * 5), selectedMainLevel * 5) * qValue1;

            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox2.text = v1 + "";
            answerBox1.text = v2 + "";

            
            answerBoxDrag3.myNumber = expectedResult;
            answerBoxDrag1.myNumber = v2;
            answerBoxDrag2.myNumber = v1;

        }
    }

    public void divisionLogic(int selectedIncDivValue,int selectedMainLevel)
	{
        // The dividend lies between floor*10+2 and mainlevel*10-2, and the divisor is drawn from
        // floor*10+1 up to one below the dividend. The divisor is therefore never 0 and the
        // quotient is at least 1.
        qValue1 = Random.Range((selectedIncDivValue * 10+2), selectedMainLevel * 10-1);
        qValue2 = Random.Range((selectedIncDivValue * 10+1), qValue1);
        // Integer division drops the remainder: 7 and 2 give 3.
        expectedResult = qValue1 / qValue2;
		questionBox1.text = qValue1 + "";
		questionBox2.text = qValue2 + "";

        int randomBox = UnityEngine.Random.Range(0, 3);

        if (randomBox == 1)
        {
            answerBox1.text = expectedResult + "";

            // v1 divides a fresh dividend by the real divisor. v2 divides the real dividend by a
            // fresh divisor, which is again at least 1.
            int v1 = Random.Range((selectedIncDivValue * 10+2), selectedMainLevel * 10-1) / qValue2;
            int v2 = qValue1 / Random.Range((selectedIncDivValue * 10+1), qValue1);

            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox2.text = v1 + "";
            answerBox3.text = v2 + "";

           
            // The answer sits in box 1, with v1 and v2 in boxes 2 and 3.
            answerBoxDrag1.myNumber = expectedResult;
            answerBoxDrag2.myNumber = v1;
            answerBoxDrag3.myNumber = v2;

        }
        else if (randomBox == 2)
        {
            answerBox2.text = expectedResult + "";


            int v1 = Random.Range((selectedIncDivValue * 10+2), selectedMainLevel * 10-1) / qValue2;
            int v2 = qValue1 / Random.Range((selectedIncDivValue * 10+1), qValue1);

            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox1.text = v1 + "";
            answerBox3.text = v2 + "";

           
            answerBoxDrag2.myNumber = expectedResult;
            answerBoxDrag1.myNumber = v1;
            answerBoxDrag3.myNumber = v2;

        }
        else
        {
            answerBox3.text = expectedResult + "";
            int v1 = Random.Range((selectedIncDivValue * 10+2), selectedMainLevel * 10-1) / qValue2;
            int v2 = qValue1 / Random.Range((selectedIncDivValue * 10+1), qValue1);

            if (v1 == expectedResult)
            {
                v1 = v1 + 1;
            }

            if (v2 == expectedResult)
            {
                v2 = v2 + 1;
            }

            answerBox2.text = v1 + "";
            answerBox1.text = v2 + "";

           
            // Box 3 holds the answer, with v2 in box 1 and v1 in box 2, the same pairing as the
            // text.
            answerBoxDrag3.myNumber = expectedResult;
            answerBoxDrag1.myNumber = v2;
            answerBoxDrag2.myNumber = v1;

        }
    }

    /// <summary>
    /// Runs on every physics step rather than every frame, so isCorrectAnswer can trail a change to
    /// selectedNumber or expectedResult by up to one fixed step.
    /// </summary>
    void FixedUpdate () {
		if (expectedResult == selectedNumber)
		{
			isCorrectAnswer = true;
		}
		else 
		{
			isCorrectAnswer = false;
		}
	}
}
