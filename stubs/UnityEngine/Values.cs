// Stand-in for the Unity engine (UnityEngine), not the engine itself: values, random numbers,
// the clock, the screen and the log.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (); }
		}

		public float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public Vector3 normalized {
			// A zero vector gives NaN parts here, unlike Unity, which returns a zero vector when
			// the magnitude is too small.
			get { return this / magnitude; }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator / (Vector3 a, float d) {
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}

		// Equal within 1e-5, as in the engine.
		public static bool operator == (Vector3 a, Vector3 b) {
			return (a - b).magnitude < 1e-5f;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 way = target - current;
			float distance = way.magnitude;
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			return current + way / distance * maxDistanceDelta;
		}

		public override string ToString () {
			return $"({x:0.0}, {y:0.0}, {z:0.0})";
		}
	}

	// Holds just a facing: the direction that forward points to.
	public struct Quaternion {
		public Vector3 facing;
		public static Quaternion identity = new Quaternion { facing = new Vector3 (0, 0, 1) };
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Random {
		/// <summary>
		/// Seed 0 gives the same numbers on every run, unlike Unity, whose seed differs each
		/// launch.
		/// </summary>
		internal static System.Random source = new System.Random (0);

		// The upper bound is excluded.
		public static int Range (int min, int max) {
			return source.Next (min, max);
		}

		public static float Range (float min, float max) {
			// max is never returned because NextDouble stays below 1, whereas Unity's float Range
			// includes max.
			return min + (float)source.NextDouble () * (max - min);
		}
	}

	// A fixed frame of 1/20 s. deltaTime and timeSinceLevelLoad follow timeScale: 0 stops both.
	public static class Time {
		public static float timeScale = 1, deltaTime, time, timeSinceLevelLoad;
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Debug {
		public static void Log (object message) {
			Host.Log.Add ("" + message);
			if (Host.Echo)
				Console.WriteLine (message);
		}
	}
}
