// Stand-in for Unity's value types and static services (time, application, resources, saved
// prefs, the Social sign-in and leaderboard service): only what the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public static readonly Vector2 zero = new Vector2(0, 0);
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t)); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// This struct declares no fields, so identity here is a default value with no components,
		/// unlike Unity's identity of (0, 0, 0, 1).
		/// </summary>
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Color
	{
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public override string ToString() { return string.Format("RGB({0}, {1}, {2})", r, g, b); }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>Both ends included.</summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		/// <summary>max excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}

	public static class Time
	{
		internal const float frame = 1f / 60;
		public static float timeScale = 1;
		/// <summary>
		/// Every frame here lasts exactly 1/60 s times timeScale, while Unity measures the real
		/// time between frames.
		/// </summary>
		public static float deltaTime { get { return frame * timeScale; } }
		public static float unscaledDeltaTime { get { return frame; } }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Application
	{
		public static int targetFrameRate;
		internal static string levelToLoad;
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
		/// <summary>
		/// This only stores the name, while Unity's LoadLevel loads the scene.
		/// </summary>
		public static void LoadLevel(string name) { levelToLoad = name; }
	}

	public static class Resources
	{
		/// <summary>
		/// A path with no entry throws KeyNotFoundException here, while Unity's Resources.Load
		/// returns null.
		/// </summary>
		public static Object Load(string path) { return Host.prefabs[path]; }
		/// <summary>
		/// This does nothing, while Unity frees assets that nothing refers to.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>Kept in a file in the working directory, read again after Host.Restart.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		internal static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values == null)
				values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			return values;
		}

		public static string GetString(string key) { string v; return Values().TryGetValue(key, out v) ? v : ""; }
		public static int GetInt(string key) { string v = GetString(key); return v == "" ? 0 : int.Parse(v); }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		/// <summary>Writes the file only when the value changes, as the game sets the same best every frame after a run.</summary>
		public static void SetString(string key, string value)
		{
			if (GetString(key) == value) return;
			values[key] = value;
			Save();
		}
		public static void DeleteAll() { Values().Clear(); Save(); }
		static void Save() { File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value)); }
	}

	/// <summary>Sign-in and leaderboard service stand-in: signs in at once, keeps the best score per board.</summary>
	public static class Social
	{
		internal static readonly Dictionary<string, long> boards = new Dictionary<string, long>();
		public static readonly LocalUser localUser = new LocalUser();

		public class LocalUser
		{
			public bool authenticated;
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!boards.TryGetValue(board, out best) || score > best) boards[board] = score;
			if (callback != null) callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboards: " + string.Join(", ", boards.Select(p => p.Key + " " + p.Value)));
		}
	}

	namespace SocialPlatforms
	{
		public enum TimeScope { Today, Week, AllTime }

		namespace GameCenter
		{
			public static class GameCenterPlatform
			{
				public static void ShowLeaderboardUI(string board, TimeScope scope)
				{
					long best;
					Console.WriteLine("Leaderboard " + board + " (" + scope + "): " + (Social.boards.TryGetValue(board, out best) ? best.ToString() : "no scores"));
				}
			}
		}
	}
}
