// Stand-in for the Unity engine (UnityEngine), not the engine itself: input, the application,
// saved preferences and the immediate-mode GUI, which draws nothing but records each frame's
// calls so that a tap can find its button.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		internal static List<string> keys = new List<string> ();
		// Held touches, bottom-left coordinates.
		internal static List<Vector2> touches = new List<Vector2> ();

		public static int touchCount {
			get { return touches.Count; }
		}

		public static bool GetKeyDown (string name) {
			return keys.Contains (name);
		}

		public static Touch GetTouch (int index) {
			return new Touch { position = touches [index] };
		}
	}

	public static class Application {
		public static int loadedLevel;

		// Takes effect at the end of the frame.
		public static void LoadLevel (int index) {
			Host.load = index;
		}

		public static void Quit () {
			PlayerPrefs.Save ();
			Debug.Log ("Application.Quit");
			Host.Ended = true;
		}

		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}
	}

	// Kept in PlayerPrefs.txt in the working directory: read at first use, written by Save.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> stored;

		internal static Dictionary<string, object> values {
			get {
				if (stored == null) {
					stored = new Dictionary<string, object> ();
					if (File.Exists (file))
						foreach (string line in File.ReadAllLines (file)) {
							string[] part = line.Split ('\t');
							stored [part [0]] = part [1] == "int" ? int.Parse (part [2]) : part [2];
						}
				}
				return stored;
			}
		}

		public static int GetInt (string key) {
			return values.TryGetValue (key, out object value) && value is int i ? i : 0;
		}

		public static string GetString (string key) {
			return values.TryGetValue (key, out object value) && value is string s ? s : "";
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static void SetString (string key, string value) {
			values [key] = value;
		}

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static void DeleteAll () {
			values.Clear ();
		}

		public static void Save () {
			File.WriteAllLines (file, values.Select (p => p.Key + (p.Value is int ? "\tint\t" : "\tstring\t") + p.Value));
		}
	}

	public static class GUI {
		public static GUISkin skin;
		internal static List<Drawn> drawn = new List<Drawn> (), shown = new List<Drawn> ();
		// A pending tap in GUI coordinates: it goes to the first button or slider that holds it.
		internal static Vector2? tap;

		internal class Drawn {
			public string kind, name;
			public Rect rect;
		}

		static void Add (string kind, Rect position, string name) {
			drawn.Add (new Drawn { kind = kind, name = name, rect = position });
		}

		static bool Pressed (string kind, Rect position, string name) {
			Add (kind, position, name);
			if (tap == null || !position.Contains (tap.Value))
				return false;
			tap = null;
			return true;
		}

		public static void DrawTexture (Rect position, Texture2D image) {
			Add ("texture", position, image.name);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Add ("label", position, text);
		}

		public static void Box (Rect position, string text) {
			Add ("box", position, text);
		}

		public static bool Button (Rect position, string text) {
			return Pressed ("button", position, text);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Pressed ("button", position, style.name);
		}

		public static bool Button (Rect position, Texture2D image, GUIStyle style) {
			return Pressed ("button", position, style.name);
		}

		public static float VerticalSlider (Rect position, float value, float topValue, float bottomValue, GUIStyle slider, GUIStyle thumb) {
			Vector2? at = tap;
			if (Pressed ("slider", position, slider.name))
				return topValue + (bottomValue - topValue) * (at.Value.y - position.y) / position.height;
			return value;
		}
	}
}
