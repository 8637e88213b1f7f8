/*
 * Lets a UI element be dragged under the pointer while it reports its number to the game
 * controller, then settles it according to the controller's verdict. OnEndDrag sets a flag, and
 * FixedUpdate acts on it frame by frame: on a wrong answer the element glides back to its start,
 * and on a right answer it glides onto the objName box. When that glide finishes, the effects
 * restart and a delayed Invoke puts the element back and advances the level.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

	public GameObject animationEffect;
	public GameObject fireEffect;
	public GameObject timerCount;
	public GameObject objName;
	public GameObject answerWrong;
	public bool dragOnSurfaces = true;

	GameObject obj;

	private RectTransform MyRect;
	private Vector3 originalRect;
	private Vector3 originalPosition;

	public GameController gameController;
	public int myNumber;

	Vector3 answerDragBox;

	public Canvas gameScreen;
	bool gotRightAnswer = false;
	bool animationCompleted = false;
	bool gotWrongAnswer = false;

	public void Start(){
		// Target and home positions are captured once here, so later moves of objName or of this
		// element are not picked up.
		answerDragBox = objName.GetComponent<RectTransform> ().position;

		originalRect = GetComponent<RectTransform> ().position;
		originalPosition = transform.position;

		gotRightAnswer = false;
		gotWrongAnswer = false;
		animationCompleted = false;
	}

	public void FixedUpdate(){
		if (gotRightAnswer) {
			// Each step covers deltaTime*10 of the remaining distance (about 0.2 at a 0.02 s
			// step), easing in until the 0.1 distance check ends the glide.
			GetComponent<RectTransform> ().position = Vector3.Slerp (GetComponent<RectTransform> ().position, answerDragBox, Time.deltaTime * 10f);
			if (Vector3.Distance (GetComponent<RectTransform> ().position, answerDragBox) < 0.1f) {
				animationCompleted = true;
			}
		}

		if (animationCompleted) {
			animationCompleted = false;
			gotRightAnswer = false;
			gameController.makeSpeak ();
			// Snapping exactly onto the box removes the small gap the Slerp leaves behind.
			GetComponent<RectTransform> ().position = answerDragBox;

			animationEffect.SetActive (false);
			fireEffect.SetActive (false);

			// Turning the effects off and then on restarts them even if they were still active.
			animationEffect.SetActive (true);
			fireEffect.SetActive (true);

			// True only when sublevel is -1; the level then advances after 2 s, and otherwise
			// after 4 s with the timer shown.
			if (gameController.sublevel + 1 == 0) {
				Invoke ("nextLevelWait", 2f);
			} else {
				gameController.makeIdle ();
				timerCount.SetActive (true);
				objName.SetActive (false);
				Invoke ("resetGame", 4f);
			}
		}

		if (gotWrongAnswer) {
			GetComponent<RectTransform> ().position = Vector3.Slerp (GetComponent<RectTransform> ().position, originalRect, Time.deltaTime * 10f);
			if (Vector3.Distance (GetComponent<RectTransform> ().position, originalRect) < 0.1f) {
				gotWrongAnswer = false;
			}
		}
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		Debug.Log ("OnBeginDrag");
	}

	public void OnDrag(PointerEventData eventData)
	{
		Debug.Log ("OnDrag");
		Vector2 localPointerPosition;
		// The pointer's screen point is mapped into canvas-local space through the canvas camera,
		// then back to world space.
		RectTransformUtility.ScreenPointToLocalPointInRectangle (gameScreen.transform as RectTransform, eventData.position, gameScreen.worldCamera, out localPointerPosition);
		transform.position = gameScreen.transform.TransformPoint(localPointerPosition);
		gameController.selectedNumber = myNumber;
    }

    public void OnEndDrag(PointerEventData eventData)
	{
		// The verdict is read from the controller after OnDrag has handed it myNumber.
		if (!gameController.isCorrectAnswer) {
			gotWrongAnswer = true;
			gameController.makeSad ();

			answerWrong.SetActive (false);
			answerWrong.SetActive (true);
			Invoke ("hideWrong", 2f);

			Debug.Log ("Wrong answer");
		} else if (gameController.isCorrectAnswer) {
			gotRightAnswer = true;
			gameController.hand.SetActive (false);
			Debug.Log ("Correct Answer");
		}
		Debug.Log ("OnEndDrag");
	}
	public void nextLevelWait(){
		GetComponent<RectTransform> ().position = originalRect;
		objName.SetActive (true);
		timerCount.SetActive (false);
		gameController.nextLevel ();
	}
	public void resetGame(){
		GetComponent<RectTransform> ().position = originalRect;
		objName.SetActive (true);
		timerCount.SetActive (false);
		gameController.nextLevel ();
	}

	public void hideWrong(){
		answerWrong.SetActive (false);
	}
}
