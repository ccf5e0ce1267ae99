// Stand-in for the Unity engine's player loop, not the engine itself: the host side that the
// console player and the tests use to start at a scene, run frames, tap, hold a touch, press a
// key, aim the camera, and print the screen, the objects and the preferences.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine {
	public static class Host {
		public static List<string> Log = new List<string> ();
		// Echo prints each log line as it comes; Ended is set by Application.Quit.
		public static bool Echo, Ended;
		internal static List<Job> jobs = new List<Job> ();
		internal static List<Object> doomed = new List<Object> ();
		internal static int load = -1;

		// An Invoke, a coroutine's next step, or a stand-in's later answer.
		internal class Job {
			public MonoBehaviour owner;
			public string name;
			public float due, rate;
			public Action run;
		}

		internal static void Schedule (MonoBehaviour owner, string name, float delay, float rate, Action run) {
			jobs.Add (new Job { owner = owner, name = name, due = Time.time + delay, rate = rate, run = run });
		}

		// For service stand-ins that answer later, on the game's clock.
		public static void After (float delay, Action run) {
			Schedule (null, null, delay, -1, run);
		}

		// A fresh launch of the game at a scene.
		public static void Start (int level) {
			Time.timeScale = 1;
			AudioListener.pause = false;
			RenderSettings.skybox = null;
			Ended = false;
			Log.Clear ();
			jobs.Clear ();
			Input.touches.Clear ();
			Random.source = new System.Random (0);
			Load (level);
		}

		public static void Load (int level) {
			load = level;
			LoadNow ();
			Frame ();
		}

		static void LoadNow () {
			int level = load;
			load = -1;
			foreach (GameObject go in GameObject.all.ToArray ())
				Remove (go);
			jobs.RemoveAll (j => j.owner != null);
			Time.timeSinceLevelLoad = 0;
			Handheld.spinning = false;
			Application.loadedLevel = level;
			Scenes.Build (level);
			foreach (GameObject go in GameObject.all.ToArray ())
				go.Awake ();
		}

		static void Remove (GameObject go) {
			foreach (Component c in go.components)
				if (c is MonoBehaviour m)
					m.Send ("OnDestroy");
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			GameObject.all.Remove (go);
		}

		static List<MonoBehaviour> Live () {
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject go in GameObject.all.ToArray ())
				if (go.activeInHierarchy)
					live.AddRange (go.components.OfType<MonoBehaviour> ().Where (m => m.enabled));
			return live;
		}

		// One frame: Awake, Start and Update; due invokes and coroutines; one OnGUI pass; then
		// destroys and a pending level load.
		static void Frame () {
			Time.deltaTime = 0.05f * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour m in Live ()) {
				if (!m.awoken) {
					m.awoken = true;
					m.Send ("Awake");
				}
				if (!m.started) {
					m.started = true;
					m.Send ("Start");
				}
				m.Send ("Update");
			}
			foreach (Job job in jobs.ToArray ()) {
				if (job.due > Time.time || !jobs.Contains (job))
					continue;
				if (job.owner != null && !job.owner) {
					jobs.Remove (job);
					continue;
				}
				if (job.rate < 0)
					jobs.Remove (job);
				else
					job.due += job.rate;
				job.run ();
			}
			GUI.drawn = new List<GUI.Drawn> ();
			foreach (MonoBehaviour m in Live ())
				m.Send ("OnGUI");
			GUI.shown = GUI.drawn;
			GUI.tap = null;
			Input.keys.Clear ();
			foreach (GameObject go in doomed.OfType<GameObject> ().ToArray ())
				if (!go.destroyed)
					Remove (go);
			doomed.Clear ();
			if (load >= 0)
				LoadNow ();
		}

		public static void Wait (float seconds) {
			for (int i = (int)Math.Round (seconds * 20); i > 0 && !Ended; i--)
				Frame ();
		}

		// x and y are screen pixels from the top left, as ScreenText prints them.
		// A tap or a key runs its frame and one more, so that the screen shows what it led to.
		public static void Tap (float x, float y) {
			GUI.tap = new Vector2 (x, y);
			Wait (0.1f);
		}

		public static void Tap (string name) {
			Vector2 at = Find (name);
			Tap (at.x, at.y);
		}

		// A touch is held from this frame on, in bottom-left coordinates as the engine gives them.
		public static void Hold (float x, float y) {
			Input.touches.Add (new Vector2 (x, Screen.height - y));
			Frame ();
		}

		public static void Hold (string name) {
			Vector2 at = Find (name);
			Hold (at.x, at.y);
		}

		public static void Release () {
			Input.touches.Clear ();
			Frame ();
		}

		public static void Key (string name) {
			Input.keys.Add (name);
			Wait (0.1f);
		}

		// Turns the camera to the named object's collider.
		public static void Aim (string name) {
			GameObject target = GameObject.all.FirstOrDefault (go => go.name == name && go.activeInHierarchy) ?? throw new Exception ("no object " + name);
			BoxCollider box = target.GetComponent<BoxCollider> ();
			Camera camera = GameObject.all.Select (go => go.GetComponent<Camera> ()).First (c => c != null);
			camera.transform.LookAt (target.transform.position + (box != null ? box.center : Vector3.zero));
		}

		static Vector2 Find (string name) {
			GUI.Drawn drawn = GUI.shown.FirstOrDefault (d => d.name == name) ?? throw new Exception ("not on screen: " + name);
			return new Vector2 (drawn.rect.x + drawn.rect.width / 2, drawn.rect.y + drawn.rect.height / 2);
		}

		public static string ScreenText () {
			StringBuilder text = new StringBuilder ();
			foreach (GUI.Drawn d in GUI.shown)
				text.AppendLine ($"{d.kind} {d.name} [{d.rect.x:0},{d.rect.y:0} {d.rect.width:0}x{d.rect.height:0}]");
			return text.ToString ();
		}

		public static string ObjectsText () {
			StringBuilder text = new StringBuilder ("level " + Application.loadedLevel + "\n");
			foreach (GameObject go in GameObject.all) {
				text.Append (go.name + " " + go.transform.position);
				foreach (Component c in go.components)
					text.Append (c switch {
						Collider k => k.enabled ? ", collider on" : ", collider off",
						Animation a when a.clip != null => ", anim " + a.clip,
						Light l => ", light " + l.intensity.ToString ("0.0"),
						Camera m => ", fov " + m.fieldOfView,
						AudioSource s => ", volume " + s.volume,
						_ => ""
					});
				text.AppendLine (go.activeInHierarchy ? "" : ", inactive");
			}
			if (RenderSettings.skybox)
				text.AppendLine ("skybox " + RenderSettings.skybox.name);
			if (AudioListener.pause)
				text.AppendLine ("listener paused");
			return text.ToString ();
		}

		public static string PrefsText () {
			return string.Concat (PlayerPrefs.values.OrderBy (p => p.Key).Select (p => p.Key + " = " + p.Value + "\n"));
		}
	}
}
