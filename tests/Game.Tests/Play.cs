// Starts a scene through the host's set-ups with a fresh preferences file, and feeds the host's commands.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static readonly List<string> Log = new List<string>();
	static bool hooked;

	/// <summary>Starts SCENE (the splash when null); prefs are "key=int" pairs saved before the start.</summary>
	public static void Start(string scene = null, params (string key, object value)[] prefs)
	{
		Scenes.Register();
		if (!hooked) { Engine.Log += Log.Add; hooked = true; }
		Log.Clear();
		PlayerPrefs.FilePath = Path.GetTempFileName();
		foreach (var (key, value) in prefs)
			if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value);
		Engine.Start(scene);
	}

	/// <summary>Host commands, as typed: "wait 1", "tap 100 200", "tilt 0.5"...</summary>
	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Program.Run(c.Split(' '));
	}

	public static string Screen => string.Join("\n", GUI.Screen);

	/// <summary>No script message threw (the engine logs each exception and goes on).</summary>
	public static void NoScriptErrors() => Xunit.Assert.DoesNotContain(Log, l => l.Contains("Exception"));
}
