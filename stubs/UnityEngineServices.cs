// Stand-in for the Unity engine (UnityEngine): values and services the game's scripts call: vectors,
// colours, maths, random numbers, time, input, camera, log, levels, saved preferences and resources.
// A plain stand-in: the camera maps points 1:1, the log goes to Player.log beside the program, and the
// saved preferences and Resources/ live beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static bool operator ==(Vector3 a, Vector3 b)
		{
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator !=(Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return o is Vector3 && this == (Vector3)o;
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		// Both ends included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1));
		}

		// The max excluded.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		// Set by the host where the player's pointer is.
		public static Vector3 mousePosition;
	}

	public class Camera
	{
		public static Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			return position;
		}
	}

	public static class Debug
	{
		private static StreamWriter log;

		public static void Log(object message)
		{
			if (log == null) { log = new StreamWriter(Path.Combine(AppContext.BaseDirectory, "Player.log")) { AutoFlush = true }; }
			log.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		// Recorded for the host: the last address opened.
		public static string openedURL;

		// Takes effect at the next frame.
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("open URL: " + url);
		}
	}

	// Kept in PlayerPrefs.json beside the program: read on first use, written by Save.
	public static class PlayerPrefs
	{
		private static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		private static Dictionary<string, string> _prefs;

		private static Dictionary<string, string> prefs
		{
			get { return _prefs ?? (_prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>()); }
		}

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static string GetString(string key) { return HasKey(key) ? prefs[key] : string.Empty; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { prefs[key] = value.ToString(); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static void Save()
		{
			File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}
	}

	public static class Resources
	{
		// An object per file in Resources/<path>/ beside the program, named after the file, in name order.
		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists(folder)) { return new T[0]; }
			return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}
}
