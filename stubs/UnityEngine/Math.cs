// Stand-in for the Unity engine's vectors, rotation, Mathf and Random: only what the scripts use.
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public float sqrMagnitude { get { return x * x + y * y; } }
		public float magnitude { get { return Mathf.Sqrt (sqrMagnitude); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp (t, 0f, 1f); }
	}

	// A 2D world turns only about z: the stand-in keeps that angle in degrees.
	public struct Quaternion {
		public float angle;
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public static class Mathf {
		public const float Deg2Rad = (float)System.Math.PI / 180f;
		public static float Sin (float f) { return (float)System.Math.Sin (f); }
		public static float Cos (float f) { return (float)System.Math.Cos (f); }
		public static float Sqrt (float f) { return (float)System.Math.Sqrt (f); }
		public static float Clamp (float value, float min, float max) { return System.Math.Clamp (value, min, max); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp (t, 0f, 1f); }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		/// <summary>
		/// This never returns max because NextDouble stays below 1; Unity's float overload can
		/// return max itself.
		/// </summary>
		public static float Range (float min, float max) { return min + (max - min) * (float)random.NextDouble (); }
		// The int overload excludes max.
		public static int Range (int min, int max) { return random.Next (min, max); }
	}
}
