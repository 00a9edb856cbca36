// Stand-ins for Unity's Application, Time, Debug, PlayerPrefs, Resources and Screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>The game runs as a phone build.</summary>
		public static bool isEditor => false;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static void LoadLevel(string name) => Engine.RequestLoad(Engine.SceneIndex(name));
		public static AsyncOperation LoadLevelAsync(string name) => Engine.RequestLoadAsync(Engine.SceneIndex(name));
		/// <summary>
		/// Unity opens the URL; this stub opens nothing and only writes a line.
		/// </summary>
		public static void OpenURL(string url) => Engine.Write("OpenURL " + url);
		/// <summary>
		/// Unity quits here; this stub only writes a line and sets QuitRequested.
		/// </summary>
		public static void Quit() { Engine.Write("Application.Quit"); Engine.QuitRequested = true; }
	}

	public static class Time
	{
		static float scaled, real;
		internal static float levelLoadTime;
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time => scaled;
		public static float deltaTime => Engine.inFixedStep ? fixedDeltaTime : Engine.FrameTime * timeScale;
		public static float realtimeSinceStartup => real;
		public static float timeSinceLevelLoad => scaled - levelLoadTime;
		public static int frameCount => Engine.frame;
		internal static void Advance(float dt) { real += dt; scaled += dt * timeScale; }
		internal static void Reset() { scaled = real = levelLoadTime = 0; timeScale = 1; }
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Write(message?.ToString() ?? "Null");
		public static void LogError(object message) => Engine.Write("Error: " + message);
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>Kept in a plain-text file, one key a line (key, type, value, tab-separated).</summary>
	public static class PlayerPrefs
	{
		/// <summary>The file; the PLAYERPREFS environment variable sets it, tests set it directly.</summary>
		public static string FilePath { get => path; set { path = value; values = null; } }
		static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, (char type, string value)> values;

		static Dictionary<string, (char type, string value)> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, (char type, string value)>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					string[] p = line.Split('\t');
					if (p.Length == 3) values[p[0]] = (p[1][0], p[2]);
				}
			return values;
		}
		public static int GetInt(string key, int defaultValue = 0) =>
			Values().TryGetValue(key, out var v) && v.type == 'i' ? int.Parse(v.value) : defaultValue;
		public static string GetString(string key, string defaultValue = "") =>
			Values().TryGetValue(key, out var v) && v.type == 's' ? v.value : defaultValue;
		/// <summary>
		/// Each set rewrites the whole file at once, unlike Unity, which writes prefs to disk only
		/// on Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { Values()[key] = ('i', value.ToString()); Save(); }
		public static void SetString(string key, string value) { Values()[key] = ('s', value); Save(); }
		public static bool HasKey(string key) => Values().ContainsKey(key);
		public static void Save() =>
			File.WriteAllLines(path, Values().Select(p => p.Key + "\t" + (p.Value.type == 'i' ? "int" : "string") + "\t" + p.Value.value));
		public static IEnumerable<string> Lines() => Values().Select(p => p.Key + " = " + p.Value.value);
	}

	public static class Resources
	{
		/// <summary>
		/// A path with no asset still gives a new Texture2D named by it, unlike Unity, which
		/// returns null.
		/// </summary>
		public static Object Load(string path) => new Texture2D { name = path };
		public static T Load<T>(string path) where T : Object, new() => new T { name = path };
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
