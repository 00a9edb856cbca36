// The host: starts the game at the splash (or at a scene named on the command line) and feeds it
// the commands typed on standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		Engine.Start(args.Length > 0 ? string.Join(" ", args) : null);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try { Run(w); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("? " + line); }
		}
		return 0;
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>One typed command; the tests feed the same ones.</summary>
	public static void Run(string[] w)
	{
		switch (w[0])
		{
			case "wait": Engine.RunSeconds(F(w[1])); break;
			case "frames": for (int n = int.Parse(w[1]); n > 0; n--) Engine.Frame(); break;
			case "tap":
				// A phone tap: the finger rests 0.1 s; a GUI button takes the click as it lifts.
				Input.Press(0, F(w[1]), F(w[2]));
				Engine.RunSeconds(0.1f);
				Input.Lift(0);
				Engine.Frame();
				break;
			case "hold": Input.Press(1, F(w[1]), F(w[2])); Engine.Frame(); break;
			case "release": Input.Lift(1); Engine.Frame(); break;
			case "tilt": Input.acceleration = new Vector3(F(w[1]), 0, 0); break;
			case "key": Input.Key(Enum.Parse<KeyCode>(w[1])); Engine.Frame(); break;
			// The bike the player chose: the bike-selection screen that sets it is not in the code.
			case "bike": bikeSelection.bikeCount = int.Parse(w[1]); break;
			case "screen":
				Console.WriteLine("scene " + Application.loadedLevelName + " " + Screen.width + "x" + Screen.height);
				foreach (string s in GUI.Screen) Console.WriteLine("  " + s);
				break;
			case "find": Console.WriteLine(Describe(string.Join(" ", w.Skip(1)))); break;
			case "prefs": foreach (string s in PlayerPrefs.Lines()) Console.WriteLine("  " + s); break;
			default: Console.WriteLine("? " + string.Join(" ", w)); break;
		}
	}

	/// <summary>An object's active flag, position and its scripts' public fields.</summary>
	public static string Describe(string name)
	{
		GameObject go = Engine.Find(name);
		if (go == null) return name + ": not found";
		var text = new System.Text.StringBuilder($"{name}: active={go.activeInHierarchy} position={go.transform.position}");
		foreach (MonoBehaviour mb in Engine.ComponentsOf(go).OfType<MonoBehaviour>())
		{
			text.Append("\n  " + mb.GetType().Name + ":");
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
			{
				object v = f.GetValue(f.IsStatic ? null : mb);
				if (v is string || v is ValueType || v == null) text.Append(" " + f.Name + "=" + (v ?? "null"));
			}
		}
		return text.ToString();
	}
}
