// Stand-in for the Unity engine (not Unity's code): value types and static services the game's
// scripts call (maths, time, random, logging, preferences, resources, input, screen, web).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 down { get { return new Vector2(0, -1); } }
		public static Vector2 left { get { return new Vector2(-1, 0); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return a * d; }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector2 && this == (Vector2)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
	}

	/// <summary>Rotations about the z axis only, as a 2D game uses them.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>
		/// Only the z angle counts, and ex and ey are ignored, unlike Unity, which builds the full
		/// rotation.
		/// </summary>
		public static Quaternion Euler(float ex, float ey, float ez)
		{
			double half = ez * Math.PI / 360.0;
			return new Quaternion(0, 0, (float)Math.Sin(half), (float)Math.Cos(half));
		}

		public Vector3 eulerAngles
		{
			get
			{
				double angle = Math.Atan2(z, w) * 360.0 / Math.PI;
				return new Vector3(0, 0, (float)((angle % 360 + 360) % 360));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1f : -1f; }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Clamp01(float f) { return f < 0 ? 0 : f > 1 ? 1 : f; }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same numbers, whereas Unity seeds its generator
		/// differently each run.
		/// </summary>
		internal static System.Random source = new System.Random(0);
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
	}

	public static class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.FrameSeconds; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>Kept in a plain file (one "i key=value" or "s key=value" line each) when Path is set.</summary>
	public static class PlayerPrefs
	{
		public static string Path;
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		internal static void Open(string path)
		{
			Path = path;
			values = new Dictionary<string, object>();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (line.Length < 3 || eq < 0) continue;
				string key = line.Substring(2, eq - 2), value = line.Substring(eq + 1);
				if (line[0] == 'i') values[key] = int.Parse(value);
				else values[key] = value.Replace("\\n", "\n");
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		/// <summary>
		/// Each set writes the file at once here, whereas Unity keeps changes in memory until Save
		/// is called or the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetString(string key, string value) { values[key] = value; Save(); }

		public static void Save()
		{
			if (Path == null) return;
			File.WriteAllLines(Path, values.Select(kv => kv.Value is int
				? "i " + kv.Key + "=" + kv.Value : "s " + kv.Key + "=" + ((string)kv.Value).Replace("\n", "\\n")));
		}

		internal static IEnumerable<string> Dump() { return values.OrderBy(kv => kv.Key).Select(kv => kv.Key + "=" + kv.Value); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Prefab(path); }
		public static T Load<T>(string path) where T : Object { return Engine.Prefab(path) as T; }
	}

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>
		/// Only prints the address, whereas Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("Open URL: " + url); }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
		public static ScreenOrientation orientation;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static string[] joysticks = new string[0];
		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return current; } }
		public static string[] GetJoystickNames() { return joysticks; }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}
}
