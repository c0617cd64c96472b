// Stand-in for the Unity engine: the math types - Vector2, Vector3, Quaternion (Unity's ZXY Euler order), Color, Rect, Mathf, Random, LayerMask, Ray.
using System;
using System.Globalization;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) { this.x = x; this.y = y; }

	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

	public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }

	public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).x * (a - b).x + (a - b).y * (a - b).y < 9.99999944E-11f; }
	public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

	public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

	public override bool Equals(object other) { return other is Vector2 && x == ((Vector2)other).x && y == ((Vector2)other).y; }
	public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
	public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
	public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
	public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

	public float sqrMagnitude { get { return x * x + y * y + z * z; } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

	public Vector3 normalized {
		get {
			float m = magnitude;
			return m > 1E-05f ? this / m : zero;
		}
	}

	public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
		t = Mathf.Clamp01(t);
		return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
	public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

	public override bool Equals(object other) { return other is Vector3 && x == ((Vector3)other).x && y == ((Vector3)other).y && z == ((Vector3)other).z; }
	public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}

public struct Quaternion {
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

	public static Quaternion AngleAxis(float angle, Vector3 axis) {
		Vector3 n = axis.normalized;
		double h = angle * Math.PI / 360.0;
		float s = (float)Math.Sin(h);
		return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(h));
	}

	// Z first, then X, then Y, about the world axes.
	public static Quaternion Euler(float x, float y, float z) {
		return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, Vector3.forward);
	}

	public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

	public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
		Vector3 a = fromDirection.normalized, b = toDirection.normalized;
		float d = Vector3.Dot(a, b);
		if (d >= 1f - 1e-6f) return identity;
		if (d <= -1f + 1e-6f) {
			Vector3 axis = Vector3.Cross(new Vector3(1f, 0f, 0f), a);
			if (axis.sqrMagnitude < 1e-6f) axis = Vector3.Cross(Vector3.up, a);
			return AngleAxis(180f, axis);
		}
		Vector3 c = Vector3.Cross(a, b);
		return new Quaternion(c.x, c.y, c.z, 1f + d).Normalized();
	}

	public static Quaternion Inverse(Quaternion q) {
		float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
		if (n <= 0f) n = 1f;
		return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
	}

	internal Quaternion Normalized() {
		float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
		return n > 1e-12f ? new Quaternion(x / n, y / n, z / n, w / n) : this;
	}

	public Vector3 eulerAngles {
		get {
			// Rotation matrix entries of R = Ry * Rx * Rz.
			float r02 = 2f * (x * z + y * w), r12 = 2f * (y * z - x * w), r22 = 1f - 2f * (x * x + y * y);
			float r10 = 2f * (x * y + z * w), r11 = 1f - 2f * (x * x + z * z);
			float r00 = 1f - 2f * (y * y + z * z), r20 = 2f * (x * z - y * w);
			double ex, ey, ez;
			double sx = Math.Max(-1.0, Math.Min(1.0, -r12));
			ex = Math.Asin(sx);
			if (Math.Abs(sx) < 0.99999) {
				ey = Math.Atan2(r02, r22);
				ez = Math.Atan2(r10, r11);
			} else {
				ey = Math.Atan2(-r20, r00);
				ez = 0.0;
			}
			return new Vector3(Deg(ex), Deg(ey), Deg(ez));
		}
		set { this = Euler(value); }
	}

	static float Deg(double rad) {
		double d = rad * 180.0 / Math.PI;
		d %= 360.0;
		if (d < 0) d += 360.0;
		if (d >= 359.9999) d = 0.0;
		return (float)d;
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = 2f * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}

	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
}

public struct Color {
	public float r, g, b, a;

	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

	public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
}

public struct Rect {
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

	public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
}

public static class Mathf {
	public const float Infinity = float.PositiveInfinity;
	public const float Rad2Deg = 57.29578f;

	public static float Abs(float f) { return Math.Abs(f); }
	public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	// Halves go to the even number, as in the engine.
	public static float Round(float f) { return (float)Math.Round(f); }
	internal static float Clamp01(float t) { return t < 0f ? 0f : (t > 1f ? 1f : t); }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
}

public static class Random {
	/// <summary>
	/// Seeded with 1 here and again by Reset, so every run draws the same numbers, while Unity
	/// seeds its generator randomly when the engine starts.
	/// </summary>
	static System.Random rng = new System.Random(1);

	// Both ends included.
	public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

	// The upper end is excluded.
	public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

	internal static void Reset() { rng = new System.Random(1); }
}

public struct LayerMask {
	int m_Mask;

	public int value { get { return m_Mask; } set { m_Mask = value; } }

	public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
	public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
}

public struct Ray {
	Vector3 m_origin, m_direction;

	public Ray(Vector3 origin, Vector3 direction) { m_origin = origin; m_direction = direction.normalized; }

	public Vector3 origin { get { return m_origin; } set { m_origin = value; } }
	public Vector3 direction { get { return m_direction; } set { m_direction = value.normalized; } }

	public override string ToString() { return "Origin: " + m_origin + ", Dir: " + m_direction; }
}

}
