// A stand-in for the Unity engine, not the engine: time, logging, saved settings, input and the
// application, as the scripts in src/ use them. The host sets the input and names the settings file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	// One frame of the stand-in is one fixed step, in FixedUpdate and in Update alike.
	public static class Time {
		public static float deltaTime => 0.02f;
	}

	public static class Debug {
		public static void Log (object message){
			Console.WriteLine (message);
		}
	}

	// Held in memory and written to the host's file at each change, one "key=value" a line.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		static string file;

		public static void open (string path){
			file = path;
			values.Clear ();
			if (File.Exists (path)) {
				foreach (var line in File.ReadAllLines (path)) {
					var pair = line.Split ('=');
					values[pair[0]] = int.Parse (pair[1]);
				}
			}
		}

		public static int GetInt (string key, int defaultValue){
			return values.TryGetValue (key, out var value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value){
			values[key] = value;
			if (file != null) {
				File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
			}
		}
	}

	public enum KeyCode { W, A, S, D, LeftShift, Space }

	public static class Input {
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode> ();
		public static readonly HashSet<int> buttonsHeld = new HashSet<int> ();
		public static float mouseX, mouseY;

		public static bool GetKey (KeyCode key){
			return keysHeld.Contains (key);
		}

		public static bool GetMouseButton (int button){
			return buttonsHeld.Contains (button);
		}

		public static float GetAxis (string axisName){
			return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
		}
	}

	public static class Application {
		// Ends the host's loop.
		public static void Quit (){
			Host.quit = true;
		}
	}

	public static class RectTransformUtility {
		// Every canvas here is a Screen Space Overlay one, which has no camera: the point is taken
		// relative to the rect's position.
		public static bool ScreenPointToLocalPointInRectangle (RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint){
			localPoint = new Vector2 (screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
			return true;
		}
	}

	public class ExecuteInEditModeAttribute : Attribute {
	}
}
