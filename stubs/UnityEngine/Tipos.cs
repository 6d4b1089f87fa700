// Stand-in for Unity 4's value types and maths: Vector2, Vector3, Quaternion, Color, Bounds, Mathf, Random.
// Only what the game's scripts call. Not Unity's code.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }

		public static float Distance(Vector2 a, Vector2 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static Vector2 operator *(Vector2 v, float d) { return new Vector2(v.x * d, v.y * d); }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
		public static Vector3 operator /(Vector3 v, float d) { return new Vector3(v.x / d, v.y / d, v.z / d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Mathf
	{
		public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	public static class Random
	{
		/// <summary>
		/// The generator always starts from seed 1, so every run draws the same numbers until seed
		/// is set; Unity seeds its generator differently on each run.
		/// </summary>
		static System.Random generador = new System.Random(1);

		/// <summary>Seeds the generator.</summary>
		public static int seed { set { generador = new System.Random(value); } }

		/// <summary>An int from min up to max, max excluded.</summary>
		public static int Range(int min, int max)
		{
			return min == max ? min : min + (int)Math.Floor(generador.NextDouble() * (max - min));
		}

		/// <summary>
		/// NextDouble stays below 1, so max is never returned here, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generador.NextDouble() * (max - min); }
	}
}
