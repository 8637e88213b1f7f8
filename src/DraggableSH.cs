/*
 * A simpler variant that moves a UI element to the pointer's screen point while dragging and
 * passes its number to GameControllerSH. On release it snaps the element home or onto the answer
 * box, with no animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DraggableSH : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
	public bool dragOnSurfaces = true;
	public GameObject objName;

	GameObject obj;

	private RectTransform MyRect;
	private Vector3 originalRect;
	private Vector3 originalPosition;

	public GameControllerSH gameController;
	public int myNumber;

	Vector3 answerDragBox;

	public void Start(){
		answerDragBox = objName.GetComponent<RectTransform> ().position;
		originalRect = GetComponent<RectTransform> ().position;
		originalPosition = transform.position;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		Debug.Log ("OnBeginDrag");
	}

	public void OnDrag(PointerEventData eventData)
	{
		Debug.Log ("OnDrag");
		// The screen coordinates are assigned directly, with no conversion through a canvas.
		transform.position = eventData.position;
		gameController.selectedNumber = myNumber;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (!gameController.isCorrectAnswer) {
			GetComponent<RectTransform> ().position = originalRect;
		} else if (gameController.isCorrectAnswer) {
			GetComponent<RectTransform> ().position = answerDragBox;
			// The target box is hidden once the element has taken its place.
			objName.SetActive (false);
		}
		Debug.Log ("OnEndDrag");
	}
}
