// Stand-in for the scene files, which are not written: Application.LoadLevel builds each build
// index here (1 main menu, 2 map 1, 3 map 2, 4 leaderboard test). Art and sounds are blank
// placeholders named after the fields that hold them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes {
	// The skin's custom styles by index; an empty name stands for styleN.
	const string styleNames = "scope,,text,,play,more_games,quit,resume,restart,menu,yes,no,map1,gun1,,pause,,back,,,rate,,,map2_locked,gun2_locked,map_coming,gun_coming,,map2,gun2,leaderboard,buy_iap,close,,buy_coins,no_ads,facebook,twitter,mute,unmute,privacy";
	static List<GameObject> prefabs = new List<GameObject> ();

	public static void Build (int level) {
		prefabs.Clear ();
		if (level == 1) {
			GameObject menu = new GameObject ("Menu");
			menu.AddComponent<AudioSource> ();
			menu.AddComponent<Menu> ();
			menu.AddComponent<StorePurchase> ();
			menu.AddComponent<Gamecenter> ();
		}
		if (level == 2 || level == 3) {
			GameObject camera = Point ("Main Camera", 0, 1.5f, 0);
			camera.AddComponent<Camera> ();
			GameObject sniper = new GameObject ("sniper");
			sniper.transform.parent = camera.transform;
			GameObject blood = Prefab (new GameObject ("blood"));
			GameObject bullet = Prefab (new GameObject ("bullet"));
			bullet.AddComponent<AS_Bullet> ();
			GameObject gui = new GameObject ("GameGUI");
			gui.AddComponent<AudioSource> ();
			GunHanddle gun = gui.AddComponent<GunHanddle> ();
			gun.NormalCamera = camera.GetComponent<Camera> ();
			gun.Bullet = bullet;
			GameGUI game = gui.AddComponent<GameGUI> ();
			game.hideSniper = sniper;
			if (level == 2) {
				GameObject escape1 = Point ("escape1", -30, 0, 70), escape2 = Point ("escape2", 30, 0, 70);
				int[] herds = { 2, 4, 8, 10, 12, 14 };
				int deer = 0;
				for (int w = 0; w < herds.Length; w++) {
					GameObject wave = new GameObject ("wave" + (w + 1));
					wave.SetActive (w == 0);
					typeof (GameGUI).GetField ("wavePoint" + (w + 1)).SetValue (game, wave);
					for (int k = 0; k < herds [w]; k++)
						Animal ("deer" + ++deer, (k - (herds [w] - 1) / 2f) * 4, 20 + k % 5 * 10, escape1, escape2, blood).transform.parent = wave.transform;
				}
			} else {
				GameObject light = new GameObject ("Directional Light");
				light.AddComponent<Light> ();
				light.AddComponent<Skyboxhandler> ();
				GameObject stag = Prefab (Animal ("stag", -10, 20, null, null, blood));
				stag.AddComponent<StagRun> ().target_position = Point ("stag target", 40, 0, 80).transform;
				new GameObject ("Stagmanager").AddComponent<Stagmanager> ().stag = stag;
				Animal ("Rabbit", -6, 25, null, null, blood).AddComponent<Realive> ();
				Animal ("fox", 6, 35, null, null, blood).AddComponent<Realive> ();
			}
		}
		if (level == 4)
			new GameObject ("Test").AddComponent<Test> ();
		Placeholders ();
	}

	static GameObject Point (string name, float x, float y, float z) {
		GameObject point = new GameObject (name);
		point.transform.position = new Vector3 (x, y, z);
		return point;
	}

	// Kept out of the scene: not updated, not hit.
	static GameObject Prefab (GameObject go) {
		GameObject.all.Remove (go);
		prefabs.Add (go);
		return go;
	}

	static GameObject Animal (string name, float x, float z, GameObject escape1, GameObject escape2, GameObject blood) {
		GameObject animal = Point (name, x, 0, z);
		BoxCollider box = animal.AddComponent<BoxCollider> ();
		box.center = new Vector3 (0, 1, 0);
		box.size = new Vector3 (2, 2, 2);
		animal.AddComponent<Animation> ();
		animal.AddComponent<AudioSource> ();
		animal.AddComponent<iMove> ().points = new Vector3[] { new Vector3 (2, 0, 0), Vector3.zero };
		animal.AddComponent<Status> ();
		Hit_Body body = animal.AddComponent<Hit_Body> ();
		body.RootObject = animal;
		body.ranAwayPoint1 = escape1;
		body.ranAwayPoint2 = escape2;
		body.HitEffect = blood;
		return animal;
	}

	static void Placeholders () {
		GUISkin skin = new GUISkin { name = "skin", customStyles = styleNames.Split (',').Select ((n, i) => new GUIStyle { name = n == "" ? "style" + i : n }).ToArray () };
		foreach (GameObject go in GameObject.all.Concat (prefabs))
			foreach (Component c in go.components)
				foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public))
					if (f.GetValue (c) == null) {
						if (f.FieldType == typeof (GUISkin))
							f.SetValue (c, skin);
						else if (f.FieldType == typeof (GUIStyle))
							f.SetValue (c, new GUIStyle { name = f.Name });
						else if (f.FieldType == typeof (Texture2D) || f.FieldType == typeof (AudioClip) || f.FieldType == typeof (Material)) {
							Object blank = (Object)System.Activator.CreateInstance (f.FieldType);
							blank.name = f.Name;
							f.SetValue (c, blank);
						}
					}
	}
}
