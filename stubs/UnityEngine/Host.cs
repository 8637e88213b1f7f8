// A stand-in for the Unity engine, not the engine: the host's side, which no Unity member offers.
// A frame loop over the active objects under one scene root; objects outside it get no calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public static bool quit;
		internal static readonly List<Object> destroyed = new List<Object> ();
		static readonly List<(MonoBehaviour script, string method, int due)> invokes = new List<(MonoBehaviour, string, int)> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<MonoBehaviour> enabled = new HashSet<MonoBehaviour> ();
		static GameObject root;
		static int frames;

		public static void start (GameObject sceneRoot){
			root = sceneRoot;
			frames = 0;
			quit = false;
			destroyed.Clear ();
			invokes.Clear ();
			started.Clear ();
			enabled.Clear ();
			Input.keysHeld.Clear ();
			Input.buttonsHeld.Clear ();
			Input.mouseX = Input.mouseY = 0;
		}

		// One frame: OnEnable for each script that became active, Start before its first update,
		// FixedUpdate and Update; then the Invokes that are due, and last the Destroys.
		public static void frame (){
			var scripts = new List<MonoBehaviour> ();
			collect (root, scripts);
			foreach (var script in scripts.Where (s => !enabled.Contains (s)).ToList ()) {
				call (script, "OnEnable");
			}
			enabled = new HashSet<MonoBehaviour> (scripts);
			foreach (var script in scripts) {
				if (started.Add (script)) {
					call (script, "Start");
				}
			}
			scripts.ForEach (script => call (script, "FixedUpdate"));
			scripts.ForEach (script => call (script, "Update"));
			frames++;
			foreach (var due in invokes.Where (i => i.due <= frames).ToList ()) {
				invokes.Remove (due);
				call (due.script, due.method);
			}
			foreach (GameObject obj in destroyed) {
				obj.transform.SetParent (null);
			}
			destroyed.Clear ();
		}

		public static void run (float seconds){
			for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0 && !quit; i--) {
				frame ();
			}
		}

		internal static void invoke (MonoBehaviour script, string method, float seconds){
			invokes.Add ((script, method, frames + (int)Math.Round (seconds / Time.deltaTime)));
		}

		static void collect (GameObject obj, List<MonoBehaviour> scripts){
			if (obj.activeSelf) {
				scripts.AddRange (obj.components.OfType<MonoBehaviour> ());
				obj.transform.children.ForEach (child => collect (child.gameObject, scripts));
			}
		}

		// Found by name, private ones too, as the engine does.
		static void call (MonoBehaviour script, string method){
			script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (script, null);
		}
	}
}
