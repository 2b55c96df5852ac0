// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Nothing is rendered: each call adds a line to
// the pass's record, a button takes the pending click that lies in it, and a text field the pending typed text.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUILayoutOption { }

	public static class GUI
	{
		/// <summary>What the current OnGUI pass drew: kind, rect, text, style and texture, a line each.</summary>
		public static List<string> drawn = new List<string>();
		/// <summary>A click at a GUI point, taken by the first button of the pass that holds it.</summary>
		public static Vector2? click;
		/// <summary>The new content of the next text field drawn.</summary>
		public static string typed;
		public static GUISkin skin;

		public static void Record(string kind, string rect, string text, GUIStyle style, Texture texture)
		{
			Texture shown = texture ?? (style == null ? null : style.normal.background);
			drawn.Add(kind + " " + rect + (text == null ? "" : " \"" + text + "\"") + (style == null ? "" : " style=" + style.name) + (shown == null ? "" : " texture=" + shown.name));
		}
		static bool Pressed(Rect position)
		{
			if (click == null || !position.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static void Box(Rect position, string text) { Record("Box", position.ToString(), text, null, null); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position.ToString(), text, style, null); }
		public static void Label(Rect position, string text) { Record("Label", position.ToString(), text, null, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position.ToString(), text, style, null); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position.ToString(), null, null, image); }
		public static bool Button(Rect position, string text) { Record("Button", position.ToString(), text, null, null); return Pressed(position); }
		public static bool Button(Rect position, string text, GUIStyle style) { Record("Button", position.ToString(), text, style, null); return Pressed(position); }
		public static bool Button(Rect position, Texture image) { Record("Button", position.ToString(), null, null, image); return Pressed(position); }
		public static bool Toggle(Rect position, bool value, string text) { Record("Toggle", position.ToString(), text + (value ? " [on]" : " [off]"), null, null); return value; }
		public static string TextField(Rect position, string text) { return TextField(position, text, int.MaxValue); }
		public static string TextField(Rect position, string text, int maxLength)
		{
			if (typed != null) text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			typed = null;
			Record("TextField", position.ToString(), text, null, null);
			return text;
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static void BeginArea(Rect screenRect) { GUI.Record("Area", screenRect.ToString(), null, null, null); }
		public static void EndArea() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Record("Label", "(layout)", text, null, null); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Record("Label", "(layout)", text, style, null); }
	}
}
