// Stand-in for Unity's immediate-mode GUI: draws are recorded as the frame's screen, and a button
// returns true on the frame that a tap lands in its rect.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
	}

	public static class GUI
	{
		static readonly List<string> drawn = new List<string>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static readonly Dictionary<MonoBehaviour, int> depths = new Dictionary<MonoBehaviour, int>();
		internal static MonoBehaviour current;
		static bool clickUsed;

		/// <summary>What OnGUI drew on the last frame, one line an element.</summary>
		public static IReadOnlyList<string> Screen => drawn;
		public static int depth
		{
			get => current != null && depths.TryGetValue(current, out int d) ? d : 0;
			set { if (current != null) depths[current] = value; }
		}
		internal static int DepthOf(MonoBehaviour mb) => depths.TryGetValue(mb, out int d) ? d : 0;
		internal static void Reset() { drawn.Clear(); groups.Clear(); clickUsed = false; }

		static Rect Abs(Rect r)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
		}
		static string Name(Object o) => o == null ? "(none)" : o.name;

		public static void BeginGroup(Rect r) { Rect a = Abs(r); groups.Push(new Vector2(a.x, a.y)); }
		public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }
		public static void DrawTexture(Rect r, Texture t) => drawn.Add("texture " + Name(t) + " " + Abs(r));
		public static void DrawTexture(Rect r, Texture t, ScaleMode mode) => DrawTexture(r, t);
		public static void Label(Rect r, string text, GUIStyle style) => drawn.Add("label \"" + text + "\" " + Abs(r));
		public static bool Button(Rect r, string text, GUIStyle style)
		{
			Rect a = Abs(r);
			drawn.Add("button " + Name(style?.normal.background) + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\"") + " " + a);
			if (clickUsed || Input.click == null || !a.Contains(Input.click.Value)) return false;
			clickUsed = true;
			return true;
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}
}
