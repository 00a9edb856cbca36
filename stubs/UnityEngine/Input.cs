// Stand-in for Unity's Input: touches, accelerometer, keys and axes, all fed by the host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		/// <summary>A finger on the screen, at a GUI point; it ends on the frame after its release.</summary>
		class Finger { public int id; public Vector2 at; public bool began = true, released; }
		static readonly List<Finger> fingers = new List<Finger>();
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysQueued = new HashSet<KeyCode>();
		/// <summary>GUI point where a finger lifted this frame (top-left origin): IMGUI's click, for GUI.Button.</summary>
		internal static Vector2? click;

		public static Vector3 acceleration { get; set; }
		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();
		public static Touch GetTouch(int i) => touchList[i];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		/// <summary>Only the editor branches read axes; a phone has none.</summary>
		public static float GetAxis(string name) => 0;
		public static float GetAxisRaw(string name) => GetAxis(name);

		// The host's input, in GUI points (origin top left); touches report Unity's bottom-left origin.
		/// <summary>Puts a finger down (fingerId 0 for a tap, 1 for a hold).</summary>
		public static void Press(int id, float x, float y)
		{
			fingers.RemoveAll(f => f.id == id);
			fingers.Add(new Finger { id = id, at = new Vector2(x, y) });
		}
		public static void Lift(int id) { foreach (Finger f in fingers.Where(f => f.id == id)) f.released = true; }
		public static void Key(KeyCode key) => keysQueued.Add(key);

		internal static void BeginFrame()
		{
			touchList.Clear(); click = null;
			keysDown.Clear(); keysDown.UnionWith(keysQueued); keysQueued.Clear();
			foreach (Finger f in fingers.ToList())
			{
				TouchPhase phase = f.began ? TouchPhase.Began : f.released ? TouchPhase.Ended : TouchPhase.Stationary;
				touchList.Add(new Touch { fingerId = f.id, phase = phase, position = new Vector2(f.at.x, Screen.height - f.at.y) });
				f.began = false;
				if (phase == TouchPhase.Ended) { fingers.Remove(f); click = f.at; }
			}
		}
		internal static void Reset()
		{
			touchList.Clear(); fingers.Clear();
			keysDown.Clear(); keysQueued.Clear(); acceleration = Vector3.zero; click = null;
		}
	}
}
