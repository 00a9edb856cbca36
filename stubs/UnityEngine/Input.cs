// Stand-in for Unity's Input: touches, accelerometer, keys and axes, all fed by the host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape, Space, Return, LeftArrow, RightArrow, UpArrow, DownArrow }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly List<Touch> touchList = new List<Touch>();
		static Vector2? holding, tapping;
		static bool releasing;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysQueued = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>GUI point of a click landing this frame (top-left origin), for GUI.Button.</summary>
		internal static Vector2? click;

		public static Vector3 acceleration { get; set; }
		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();
		public static Touch GetTouch(int i) => touchList[i];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
		public static float GetAxisRaw(string name) => GetAxis(name);

		// The host's input, in GUI points (origin top left); touches report Unity's bottom-left origin.
		public static void Tap(float x, float y) { tapping = new Vector2(x, y); }
		public static void Hold(float x, float y) { holding = new Vector2(x, y); began = true; }
		public static void Release() { if (holding != null) releasing = true; }
		public static void Key(KeyCode key) => keysQueued.Add(key);
		public static void SetAxis(string name, float value) => axes[name] = value;
		static bool began;
		static Vector2 lastTap;
		static bool tapEnding;

		internal static void BeginFrame()
		{
			touchList.Clear(); click = null;
			keysDown.Clear(); keysDown.UnionWith(keysQueued); keysQueued.Clear();
			if (tapEnding) { touchList.Add(Make(lastTap, TouchPhase.Ended, 0)); tapEnding = false; }
			if (tapping != null)
			{
				lastTap = tapping.Value; tapping = null; tapEnding = true;
				touchList.Add(Make(lastTap, TouchPhase.Began, 0));
				click = lastTap;
			}
			if (holding != null)
			{
				if (releasing) { touchList.Add(Make(holding.Value, TouchPhase.Ended, 1)); holding = null; releasing = false; }
				else
				{
					touchList.Add(Make(holding.Value, began ? TouchPhase.Began : TouchPhase.Stationary, 1));
					if (began) click ??= holding;
					began = false;
				}
			}
		}
		internal static void EndFrame() { }
		static Touch Make(Vector2 gui, TouchPhase phase, int id) =>
			new Touch { fingerId = id, phase = phase, position = new Vector2(gui.x, Screen.height - gui.y) };
		internal static void Reset()
		{
			touchList.Clear(); holding = tapping = null; releasing = began = tapEnding = false;
			keysDown.Clear(); keysQueued.Clear(); axes.Clear(); acceleration = Vector3.zero; click = null;
		}
	}
}
