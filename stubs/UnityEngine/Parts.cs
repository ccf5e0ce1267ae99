// Stand-in for the Unity engine (UnityEngine), not the engine itself: the parts of an object
// that the scripts use, the assets they hold, and the ray cast. Nothing is drawn or heard: a
// sound is logged.
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 center, size = new Vector3 (1, 1, 1);
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public enum PlayMode {
		StopSameLayer,
		StopAll
	}

	public class Animation : Behaviour {
		internal string clip;

		/// <summary>
		/// Records the name only; Unity's Play also plays the clip and returns whether it exists.
		/// </summary>
		public void Play (string animation) {
			clip = animation;
		}

		public void Play (string animation, PlayMode mode) {
			Play (animation);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;

		public void Play () {
			Debug.Log ("sound of " + gameObject.name);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Debug.Log ("sound " + clip.name + " at " + position);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Texture2D : Object {
	}

	public class Material : Object {
	}

	public static class RenderSettings {
		public static Material skybox;
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public enum AndroidActivityIndicatorStyle {
		DontShow,
		Large
	}

	public static class Handheld {
		internal static bool spinning;

		/// <summary>
		/// Empty in this stub; in Unity it sets the indicator style on mobile.
		/// </summary>
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) {
		}

		public static void StartActivityIndicator () {
			if (!spinning)
				Debug.Log ("activity indicator on");
			spinning = true;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics {
		// The nearest enabled BoxCollider of an active object, as an axis-aligned box.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit { distance = maxDistance };
			bool found = false;
			foreach (GameObject go in GameObject.all) {
				BoxCollider box = go.GetComponent<BoxCollider> ();
				if (box == null || !box.enabled || !go.activeInHierarchy)
					continue;
				Vector3 low = go.transform.position + box.center - box.size / 2, high = low + box.size;
				// near starts at 0, so a ray that begins inside a box hits it at distance 0,
				// unlike Unity, which ignores colliders containing the origin.
				float near = 0, far = hitInfo.distance;
				if (Slab (origin.x, direction.x, low.x, high.x, ref near, ref far) && Slab (origin.y, direction.y, low.y, high.y, ref near, ref far) && Slab (origin.z, direction.z, low.z, high.z, ref near, ref far)) {
					hitInfo = new RaycastHit { point = origin + direction * near, distance = near, collider = box };
					found = true;
				}
			}
			return found;
		}

		static bool Slab (float origin, float direction, float low, float high, ref float near, ref float far) {
			if (direction == 0)
				return origin >= low && origin <= high;
			float a = (low - origin) / direction, b = (high - origin) / direction;
			near = Math.Max (near, Math.Min (a, b));
			far = Math.Min (far, Math.Max (a, b));
			return near <= far;
		}
	}
}
