// Engine stand-in: Unity's math types (Vector2, Vector3, Quaternion, Mathf, Random, Color, Rect),
// only the members that the game's scripts call.
using System;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
	public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	/// <summary>
	/// Prints floats in their default format, such as (0.5, 12.25), whereas Unity prints a fixed
	/// number of decimals.
	/// </summary>
	public override string ToString () { return "(" + x + ", " + y + ")"; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public static Vector3 right { get { return new Vector3(1, 0, 0); } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator - (Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator * (float d, Vector3 a) { return a * d; }
	public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
	public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
	public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
	public override int GetHashCode () { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
	public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
	public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
	/// <summary>
	/// Trims to at most two decimals, so this prints (1, 0.5, 0), whereas Unity prints a fixed
	/// number of decimals for every component.
	/// </summary>
	public override string ToString () { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	static Quaternion Axis (Vector3 a, float deg) {
		float h = deg * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h);
		return new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(h));
	}

	// Unity's order: z first, then x, then y.
	public static Quaternion Euler (float x, float y, float z) { return Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z); }
	public static Quaternion Euler (Vector3 e) { return Euler(e.x, e.y, e.z); }

	public Vector3 eulerAngles { get {
		float sx = 2 * (w * x - y * z);
		float ex = Math.Abs(sx) >= 1 ? Math.Sign(sx) * 90 : (float)Math.Asin(sx) * Mathf.Rad2Deg;
		float ey = (float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * Mathf.Rad2Deg;
		float ez = (float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * Mathf.Rad2Deg;
		return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
	} }

	static float Wrap (float a) { a %= 360; if (a < 0) a += 360; return Math.Abs(a) < 1e-4f || Math.Abs(a - 360) < 1e-4f ? 0 : a; }

	public static Quaternion LookRotation (Vector3 forward) {
		Vector3 f = forward.normalized;
		if (f.magnitude < 1e-5f) return identity;
		float yaw = (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg;
		float pitch = -(float)Math.Asin(Math.Max(-1, Math.Min(1, f.y))) * Mathf.Rad2Deg;
		return Euler(pitch, yaw, 0);
	}

	public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		float d = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (d < 0) { d = -d; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
		float ka = 1 - t, kb = t;
		if (d < 0.9995f) {
			float th = (float)Math.Acos(d), s = (float)Math.Sin(th);
			ka = (float)Math.Sin(ka * th) / s; kb = (float)Math.Sin(t * th) / s;
		}
		Quaternion q = new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
		float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
	}

	public static Quaternion operator * (Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator * (Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}
}

public static class Mathf {
	public const float Deg2Rad = (float)(Math.PI / 180);
	public const float Rad2Deg = (float)(180 / Math.PI);
	public static float Abs (float f) { return Math.Abs(f); }
	public static float Clamp01 (float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
}

public static class Random {
	internal static System.Random rng = new System.Random();
	public static float Range (float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	// The int form leaves the upper bound out.
	public static int Range (int min, int max) { return max <= min ? min : rng.Next(min, max); }
}

public struct Color {
	public float r, g, b, a;
	public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color red { get { return new Color(1, 0, 0); } }
	public static Color green { get { return new Color(0, 1, 0); } }
	public static Color blue { get { return new Color(0, 0, 1); } }
	public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
	/// <summary>
	/// Components are compared exactly here, whereas Unity's Color equality allows a small
	/// tolerance.
	/// </summary>
	public static bool operator == (Color p, Color q) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
	public static bool operator != (Color p, Color q) { return !(p == q); }
	public override bool Equals (object o) { return o is Color && this == (Color)o; }
	public override int GetHashCode () { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode(); }
}

public struct Rect {
	public float x, y, width, height;
	public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	/// <summary>
	/// Prints bare numbers with at most one decimal, such as 10,20.5,100,40, whereas Unity labels
	/// each value with x:, y:, width: and height:.
	/// </summary>
	public override string ToString () { return x.ToString("0.#") + "," + y.ToString("0.#") + "," + width.ToString("0.#") + "," + height.ToString("0.#"); }
}
}
