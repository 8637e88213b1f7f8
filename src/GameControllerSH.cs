/*
 * Runs a drag-and-drop arithmetic quiz. switchGame shows one of four operation panels and calls
 * the matching logic method. That method draws two operands, computes expectedResult, and puts the
 * correct answer in one of three answer slots chosen at random, while the other two slots get
 * random distractors. All four logic methods write to the same question and answer Text fields and
 * the same three DraggableSH objects, so each call replaces the previous question. FixedUpdate
 * compares selectedNumber, which this class never assigns, against expectedResult and exposes the
 * outcome in isCorrectAnswer.
 */
using UnityEngine.UI;
using UnityEngine;

public class GameControllerSH : MonoBehaviour
{
    GameObject obj;
    RectTransform MyRect;
    public int selectedNumber;
    public bool isCorrectAnswer;
    public Text questionBox1;
    public Text questionBox2;
    public Text answerBox;
    public Text answerBox1;
    public Text answerBox2;
    public Text answerBox3;
    /// <summary>
    /// Each DraggableSH carries its slot's value in myNumber, and the logic methods keep it equal
    /// to the number shown in the paired answer text.
    /// </summary>
    public DraggableSH answerBoxDrag1;
    public DraggableSH answerBoxDrag2;
    public DraggableSH answerBoxDrag3;

    public bool dragOnSurfaces = true;

    public GameObject mainScreen, startScreen, gameaddition, gamesubstract,
        gamemultiply, gamedivision, backbutton;

    int qValue1, qValue2;
    /// <summary>
    /// Holds the answer to the current question. Start replaces the initial 2 before the first
    /// FixedUpdate compares against it.
    /// </summary>
    int expectedResult = 2;

    public void Start()
    {
        addLogic();
        subtractLogic();
        multiplyLogic();
        divisionLogic();
        // Ends on the main menu. The question left in the boxes is a division one, because
        // divisionLogic ran last.
        back();
    }

    public void back()
    {
        mainScreen.SetActive(true);
        startScreen.SetActive(false);
    }

    /// <summary>
    /// i selects the operation: 1 is addition, 2 subtraction, 3 multiplication and 4 division, and
    /// any other value changes nothing. Each branch shows only its own panel, hides the main
    /// screen, shows startScreen and generates a fresh question.
    /// </summary>
    public void switchGame(int i)
    {
        if (i == 1)
        {
            gameaddition.SetActive(true);
            gamesubstract.SetActive(false);
            gamemultiply.SetActive(false);
            gamedivision.SetActive(false);
            mainScreen.SetActive(false);
            startScreen.SetActive(true);
            addLogic();
        }
        else if (i == 2)
        {
            gameaddition.SetActive(false);
            gamesubstract.SetActive(true);
            gamemultiply.SetActive(false);
            gamedivision.SetActive(false);
            mainScreen.SetActive(false);
            startScreen.SetActive(true);
            subtractLogic();
        }
        else if (i == 3)
        {
            gameaddition.SetActive(false);
            gamesubstract.SetActive(false);
            gamemultiply.SetActive(true);
            gamedivision.SetActive(false);
            mainScreen.SetActive(false);
            startScreen.SetActive(true);
            multiplyLogic();
        }
        else if (i == 4)
        {
            gameaddition.SetActive(false);
            gamesubstract.SetActive(false);
            gamemultiply.SetActive(false);
            gamedivision.SetActive(true);
            mainScreen.SetActive(false);
            startScreen.SetActive(true);
            divisionLogic();
        }
    }

    public void addLogic()
    {
        // Random.Range with ints excludes the upper bound, so operands are 0 to 8 and the sum is 0
        // to 16, e.g. 5 + 7 = 12.
        qValue1 = Random.Range(0, 9);
        qValue2 = Random.Range(0, 9);
        expectedResult = qValue1 + qValue2;
        questionBox1.text = qValue1 + "";
        questionBox2.text = qValue2 + "";
        // ranNumber is 0, 1 or 2. A value of 1 puts the answer in slot 1, 2 puts it in slot 2, and
        // 0 falls to the else branch for slot 3.
        int ranNumber = Random.Range(0, 3);
        if (ranNumber == 1)
        {
            answerBox1.text = expectedResult + "";
            answerBoxDrag2.myNumber = Random.Range(0, 9);
            answerBox2.text = answerBoxDrag2.myNumber + "";
            answerBoxDrag3.myNumber = Random.Range(0, 9);
            answerBox3.text = answerBoxDrag3.myNumber + "";
            // Setting the drag object's number alongside its text keeps what the player sees in
            // agreement with the value that is dropped.
            answerBoxDrag1.myNumber = expectedResult;
        }
        else if (ranNumber == 2)
        {
            answerBox2.text = expectedResult + "";
            answerBoxDrag1.myNumber = Random.Range(0, 9);
            answerBox1.text = answerBoxDrag1.myNumber + "";
            answerBoxDrag3.myNumber = Random.Range(0, 9);
            answerBox3.text = answerBoxDrag3.myNumber + "";
            answerBoxDrag2.myNumber = expectedResult;
        }
        else
        {
            answerBox3.text = expectedResult + "";
            answerBoxDrag2.myNumber = Random.Range(0, 9);
            answerBox2.text = answerBoxDrag2.myNumber + "";
            answerBoxDrag1.myNumber = Random.Range(0, 9);
            answerBox1.text = answerBoxDrag1.myNumber + "";
            answerBoxDrag3.myNumber = expectedResult;
        }
    }

    public void subtractLogic()
    {
        qValue1 = Random.Range(0, 9);
        qValue2 = Random.Range(0, 9);
        // The result can be negative, e.g. 2 - 5 = -3, while the distractors stay within 0 to 8.
        expectedResult = qValue1 - qValue2;
        questionBox1.text = qValue1 + "";
        questionBox2.text = qValue2 + "";
        int ranNumber = Random.Range(0, 3);
        if (ranNumber == 1)
        {
            answerBox1.text = expectedResult + "";
            answerBoxDrag2.myNumber = Random.Range(0, 9);
            answerBox2.text = answerBoxDrag2.myNumber + "";
            answerBoxDrag3.myNumber = Random.Range(0, 9);
            answerBox3.text = answerBoxDrag3.myNumber + "";
            answerBoxDrag1.myNumber = expectedResult;
        }
        else if (ranNumber == 2)
        {
            answerBox2.text = expectedResult + "";
            answerBoxDrag1.myNumber = Random.Range(0, 9);
            answerBox1.text = answerBoxDrag1.myNumber + "";
            answerBoxDrag3.myNumber = Random.Range(0, 9);
            answerBox3.text = answerBoxDrag3.myNumber + "";
            answerBoxDrag2.myNumber = expectedResult;
        }
        else
        {
            answerBox3.text = expectedResult + "";
            answerBoxDrag2.myNumber = Random.Range(0, 9);
            answerBox2.text = answerBoxDrag2.myNumber + "";
            answerBoxDrag1.myNumber = Random.Range(0, 9);
            answerBox1.text = answerBoxDrag1.myNumber + "";
            answerBoxDrag3.myNumber = expectedResult;
        }
    }

    public void multiplyLogic()
    {
        qValue1 = Random.Range(0, 9);
        qValue2 = Random.Range(0, 9);
        // Products range from 0 to 64, e.g. 8 * 8 = 64.
        expectedResult = qValue1 * qValue2;
        questionBox1.text = qValue1 + "";
        questionBox2.text = qValue2 + "";
        int ranNumber = Random.Range(0, 3);
        if (ranNumber == 1)
        {
            answerBox1.text = expectedResult + "";
            answerBoxDrag2.myNumber = Random.Range(0, 9);
            answerBox2.text = answerBoxDrag2.myNumber + "";
            answerBoxDrag3.myNumber = Random.Range(0, 9);
            answerBox3.text = answerBoxDrag3.myNumber + "";
            answerBoxDrag1.myNumber = expectedResult;
        }
        else if (ranNumber == 2)
        {
            answerBox2.text = expectedResult + "";
            answerBoxDrag1.myNumber = Random.Range(0, 9);
            answerBox1.text = answerBoxDrag1.myNumber + "";
            answerBoxDrag3.myNumber = Random.Range(0, 9);
            answerBox3.text = answerBoxDrag3.myNumber + "";
            answerBoxDrag2.myNumber = expectedResult;
        }
        else
        {
            answerBox3.text = expectedResult + "";
            answerBoxDrag2.myNumber = Random.Range(0, 9);
            answerBox2.text = answerBoxDrag2.myNumber + "";
            answerBoxDrag1.myNumber = Random.Range(0, 9);
            answerBox1.text = answerBoxDrag1.myNumber + "";
            answerBoxDrag3.myNumber = expectedResult;
        }
    }

    public void divisionLogic()
    {
        // Both operands start at 1, so the divisor is never zero; values run from 1 to 8.
        qValue1 = Random.Range(1, 9);
        qValue2 = Random.Range(1, 9);
        // Integer division truncates, e.g. 7 / 2 gives 3 and 2 / 5 gives 0.
        expectedResult = qValue1 / qValue2;
        questionBox1.text = qValue1 + "";
        questionBox2.text = qValue2 + "";
        int ranNumber = Random.Range(0, 3);
        if (ranNumber == 1)
        {
            answerBox1.text = expectedResult + "";
            answerBoxDrag2.myNumber = Random.Range(0, 9);
            answerBox2.text = answerBoxDrag2.myNumber + "";
            answerBoxDrag3.myNumber = Random.Range(0, 9);
            answerBox3.text = answerBoxDrag3.myNumber + "";
            answerBoxDrag1.myNumber = expectedResult;
        }
        else if (ranNumber == 2)
        {
            answerBox2.text = expectedResult + "";
            answerBoxDrag1.myNumber = Random.Range(0, 9);
            answerBox1.text = answerBoxDrag1.myNumber + "";
            answerBoxDrag3.myNumber = Random.Range(0, 9);
            answerBox3.text = answerBoxDrag3.myNumber + "";
            answerBoxDrag2.myNumber = expectedResult;
        }
        else
        {
            answerBox3.text = expectedResult + "";
            answerBoxDrag2.myNumber = Random.Range(0, 9);
            answerBox2.text = answerBoxDrag2.myNumber + "";
            answerBoxDrag1.myNumber = Random.Range(0, 9);
            answerBox1.text = answerBoxDrag1.myNumber + "";
            answerBoxDrag3.myNumber = expectedResult;
        }
    }

    /// <summary>
    /// Re-evaluated every physics step, so isCorrectAnswer follows any later change to
    /// selectedNumber or to the question without an explicit call.
    /// </summary>
    public void FixedUpdate()
    {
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
