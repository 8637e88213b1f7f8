// A stand-in for the Unity engine, not the engine: the scene objects and components that the
// scripts in src/ use, written from how they call them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Takes effect when the current frame ends (Host.frame).
		public static void Destroy (Object obj){
			Host.destroyed.Add (obj);
		}

		// Copies the object with all its children and components under parent. Fields of the copied
		// components that point into the copied hierarchy point at the copies.
		public static GameObject Instantiate (GameObject original, Transform parent){
			var copies = new Dictionary<Object, Object> ();
			var copy = original.copy (copies);
			copy.transform.SetParent (parent);
			foreach (var component in copies.Values.OfType<Component> ()) {
				foreach (var field in component.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (field.GetValue (component) is Object target && copies.TryGetValue (target, out var mapped)) {
						field.SetValue (component, mapped);
					}
				}
			}
			return copy;
		}

		internal Object clone (){
			return (Object)MemberwiseClone ();
		}
	}

	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		// Every object's transform is a RectTransform.
		public GameObject (string name){
			this.name = name;
			transform = AddComponent<RectTransform> ();
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value){
			active = value;
		}

		public T GetComponent<T> (){
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		internal GameObject copy (Dictionary<Object, Object> copies){
			var copy = new GameObject (name) { active = active };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			foreach (var component in components.Where (c => !(c is Transform))) {
				var clone = (Component)component.clone ();
				clone.gameObject = copy;
				copies[component] = clone;
				copy.components.Add (clone);
			}
			foreach (var child in transform.children) {
				child.gameObject.copy (copies).transform.SetParent (copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> (){
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		// Calls this script's method of that name once that much game time has passed.
		public void Invoke (string methodName, float time){
			Host.invoke (this, methodName, time);
		}
	}

	// Positions are kept in world space: a child does not follow its parent.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler (Vector3.zero);
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localEulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * new Vector3 (0, 0, 1);
		public Vector3 right => rotation * new Vector3 (1, 0, 0);
		public int childCount => children.Count;

		public Transform GetChild (int index){
			return children[index];
		}

		public void SetParent (Transform parent){
			this.parent?.children.Remove (this);
			this.parent = parent;
			parent?.children.Add (this);
		}

		public Vector3 TransformPoint (Vector3 point){
			return position + rotation * point;
		}
	}

	public class RectTransform : Transform {
	}

	public class Canvas : Component {
		public Camera worldCamera;
	}

	public class Camera : Component {
	}

	// Keeps its last trigger, which the screen shows.
	public class Animator : Component {
		public string trigger;

		public void SetTrigger (string name){
			trigger = name;
		}
	}
}
