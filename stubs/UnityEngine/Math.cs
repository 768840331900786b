// Stand-in for the Unity engine: vectors, rotations, colours, rectangles and random numbers.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		/// <summary>
		/// Any index other than 0 gives y in this stub, while Unity throws for indices other than 0
		/// and 1.
		/// </summary>
		public float this [int i] { get { return i == 0 ? x : y; } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		// Equal when closer than Unity's tolerance.
		public static bool operator == (Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }
		internal static Vector3 Cruz (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		internal Vector3 Unitario () { float m = magnitude; return m > 1e-6f ? this * (1 / m) : new Vector3 (0, 0, 0); }
		public override string ToString () { return "(" + x.ToString ("0.0", Mathf.cultura) + ", " + y.ToString ("0.0", Mathf.cultura) + ", " + z.ToString ("0.0", Mathf.cultura) + ")"; }
	}

	/// <summary>A rotation; the all-zero value acts as the identity.</summary>
	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		internal Quaternion Normalizada () {
			float m = (float)Math.Sqrt (x * x + y * y + z * z + w * w);
			return m < 1e-6f ? identity : new Quaternion (x / m, y / m, z / m, w / m);
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			// Both sides are normalized first; Unity multiplies them as they are, so a zero or
			// non-unit rotation is not turned into a unit one there.
			a = a.Normalizada (); b = b.Normalizada ();
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			q = q.Normalizada ();
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cruz (u, v) * 2;
			return v + t * q.w + Vector3.Cruz (u, t);
		}
		// Degrees, applied about z, then x, then y.
		internal static Quaternion Euler (Vector3 e) {
			return Eje (0, 1, 0, e.y) * Eje (1, 0, 0, e.x) * Eje (0, 0, 1, e.z);
		}
		private static Quaternion Eje (float ex, float ey, float ez, float grados) {
			double m = grados * Math.PI / 360;
			float s = (float)Math.Sin (m);
			return new Quaternion (ex * s, ey * s, ez * s, (float)Math.Cos (m));
		}
		// The rotation whose forward points along delante, keeping world up as up where it can.
		internal static Quaternion LookRotation (Vector3 delante) {
			Vector3 f = delante.Unitario ();
			Vector3 r = Vector3.Cruz (Vector3.up, f).Unitario ();
			if (r.magnitude < 0.5f) r = new Vector3 (1, 0, 0);
			Vector3 u = Vector3.Cruz (f, r);
			float traza = r.x + u.y + f.z;
			if (traza > 0) {
				float s = (float)Math.Sqrt (traza + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			} else if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			} else if (u.y > f.z) {
				float s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			} else {
				float s = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
				return new Quaternion ((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
			}
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 size { get { return new Vector2 (width, height); } }
	}

	public static class Mathf {
		internal static readonly System.Globalization.CultureInfo cultura = System.Globalization.CultureInfo.InvariantCulture;
		public static float Max (float a, float b) { return a > b ? a : b; }
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random {
		private static System.Random generador = new System.Random ();
		public static void InitState (int seed) { generador = new System.Random (seed); }
		/// <summary>min included, max excluded.</summary>
		public static int Range (int min, int max) { return max <= min ? min : generador.Next (min, max); }
		/// <summary>
		/// Values fall in [min, max) because NextDouble never returns 1, while Unity's float Range
		/// can also return max.
		/// </summary>
		public static float Range (float min, float max) { return min + (max - min) * (float)generador.NextDouble (); }
	}
}
