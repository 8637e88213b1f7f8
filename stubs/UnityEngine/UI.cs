// A stand-in for the Unity engine, not the engine: the UI, drag events and ad service that the
// scripts in src/ use.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public float fillAmount;
	}
}

namespace UnityEngine.EventSystems {

	public class PointerEventData {
		public Vector2 position;
	}

	public interface IBeginDragHandler {
		void OnBeginDrag (PointerEventData eventData);
	}

	public interface IDragHandler {
		void OnDrag (PointerEventData eventData);
	}

	public interface IEndDragHandler {
		void OnEndDrag (PointerEventData eventData);
	}
}

namespace UnityEngine.Advertisements {

	// The ad service is not rebuilt: no ad is shown.
	public static class Advertisement {
		public static void Show (){
			System.Console.WriteLine ("Advertisement: an ad was asked for; the stand-in shows none");
		}
	}
}
