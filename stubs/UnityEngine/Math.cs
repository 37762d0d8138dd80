// Stand-in for UnityEngine's math types. A Quaternion here only keeps Euler angles.
using System;

namespace UnityEngine {

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		public float magnitude {
			get { return (float) Math.Sqrt (x * x + y * y + z * z); }
		}

		public Vector3 normalized {
			// A zero vector gives NaN parts here; Unity returns the zero vector.
			get { return this * (1 / magnitude); }
		}

		public void Normalize () {
			this = normalized;
		}

		/// <summary>
		/// Lands exactly on target once it is within maxDistanceDelta.
		/// </summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d.normalized * maxDistanceDelta;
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

		public static bool operator == (Vector3 a, Vector3 b) {
			// Exact here; Unity's == also counts vectors closer than about 1e-5 as equal.
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector3 v && this == v;
		}

		public override int GetHashCode () {
			return HashCode.Combine (x, y, z);
		}

		public override string ToString () {
			return "(" + x.ToString ("0.##") + ", " + y.ToString ("0.##") + ", " + z.ToString ("0.##") + ")";
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}


	public struct Vector2 {

		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}


	public struct Quaternion {

		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			// Right only for a unit axis along x, y or z, such as forward; Unity turns about any
			// axis.
			return Euler (axis.x * angle, axis.y * angle, axis.z * angle);
		}
	}


	public struct Rect {

		public Rect (float x, float y, float width, float height) {
		}
	}


	public static class Mathf {

		public const float Rad2Deg = (float) (180 / Math.PI);

		public static float Atan2 (float y, float x) {
			return (float) Math.Atan2 (y, x);
		}
	}


	public static class Random {

		static System.Random source = new System.Random ();

		public static float Range (float min, float max) {
			return min + (float) source.NextDouble () * (max - min);
		}

		/// <summary>
		/// max is exclusive.
		/// </summary>
		public static int Range (int min, int max) {
			return source.Next (min, max);
		}
	}
}
