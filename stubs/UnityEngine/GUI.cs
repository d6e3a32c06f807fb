// Stand-in for the Unity engine: the IMGUI layout calls. Nothing is drawn; the buttons of each frame are listed,
// and the one that the host clicks answers true.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset margin = new RectOffset();
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUILayoutOption { }

	public static class GUILayout
	{
		// Host: the buttons drawn in the last frame (owner script, style, its background and the styled area they
		// are in), and the one to click in the next frame, counted from 0 in drawing order.
		public static List<string> drawn = new List<string>();
		public static int click = -1;
		internal static Behaviour owner;
		internal static Stack<GUIStyle> areas = new Stack<GUIStyle>();

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			Texture2D background = style.normal.background;
			GUIStyle area = areas.Count > 0 ? areas.Peek() : null;
			drawn.Add(owner.GetType().Name + " " + style.name + (background != null ? " [" + background.name + "]" : "") + (area != null ? " in " + area.name : ""));
			return drawn.Count - 1 == click;
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static void Label(Texture image, params GUILayoutOption[] options) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void BeginArea(Rect screenRect) { areas.Push(null); }
		public static void BeginArea(Rect screenRect, GUIStyle style) { areas.Push(style); }
		public static void EndArea() { areas.Pop(); }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
	}
}
