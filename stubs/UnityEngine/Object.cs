// Stand-in for the Unity engine (UnityEngine), not the engine itself: objects, components and
// scripts, only as far as the game's scripts use them. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// False for null and for destroyed objects, as in the engine.
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		// Copies the object and its components; fields of the copy that pointed into the original
		// point into the copy. The copy's Awake runs at once.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			map [source] = copy;
			copy.components.Clear ();
			foreach (Component c in source.components) {
				Component k = (Component)c.MemberwiseClone ();
				map [c] = k;
				copy.components.Add (k);
				if (k is MonoBehaviour m)
					m.awoken = m.started = false;
			}
			foreach (Component k in copy.components)
				for (Type t = k.GetType (); t != typeof (Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (k);
						if (v != null && map.ContainsKey (v))
							f.SetValue (k, map [v]);
					}
			copy.transform = (Transform)map [source.transform];
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.Awake ();
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object o) {
			Host.doomed.Add (o);
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		internal void Awake () {
			if (activeInHierarchy)
				foreach (Component c in components)
					if (c is MonoBehaviour m && !m.awoken) {
						m.awoken = true;
						m.Send ("Awake");
					}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 forward {
			get { return rotation.facing; }
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		public void LookAt (Vector3 point) {
			if (point != position)
				rotation = new Quaternion { facing = (point - position).normalized };
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// Calls a message such as Update by name, as the engine does, if the script has it.
		internal void Send (string message) {
			if (!methods.TryGetValue ((GetType (), message), out MethodInfo method)) {
				for (Type t = GetType (); method == null && t != typeof (MonoBehaviour); t = t.BaseType)
					method = t.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods [(GetType (), message)] = method;
			}
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		public void Invoke (string methodName, float time) {
			Host.Schedule (this, methodName, time, -1, () => Send (methodName));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Host.Schedule (this, methodName, time, repeatRate, () => Send (methodName));
		}

		public void CancelInvoke (string methodName) {
			Host.jobs.RemoveAll (j => j.owner == this && j.name == methodName);
		}

		// Runs to the first yield at once, then on from each WaitForSeconds when it is due.
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ())
				Host.Schedule (this, null, routine.Current is WaitForSeconds w ? w.seconds : 0, -1, () => StartCoroutine (routine));
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute {
	}
}
