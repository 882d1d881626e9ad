// Stand-in for Unity's immediate-mode GUI: each OnGUI pass records its labels, boxes, buttons and
// windows for the host to print, and a button returns true on the pass where the host clicks it
// (by its text, or by the name of its texture).
using System.Collections.Generic;

namespace UnityEngine
{
	[System.Serializable]
	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle window = new GUIStyle();
		public GUIStyle box = new GUIStyle();

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle style;
			if (!styles.TryGetValue(styleName, out style))
				styles[styleName] = style = new GUIStyle { name = styleName };
			return style;
		}
	}

	public class GUIContent
	{
		public string text;
		public string tooltip;

		public GUIContent(string text, string tooltip)
		{
			this.text = text;
			this.tooltip = tooltip;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static List<string> pass = new List<string>();
		static List<string> shown = new List<string>();
		static string click;
		static bool clicked;

		public static GUISkin skin = new GUISkin();

		/// <summary>What the last GUI pass drew, one line each.</summary>
		public static IList<string> Shown { get { return shown; } }

		/// <summary>The host's click: the button with this text returns true on the next pass.</summary>
		public static void Click(string text) { click = text; }

		internal static void Reset()
		{
			pass = new List<string>();
			shown = new List<string>();
			click = null;
		}

		internal static void BeginPass()
		{
			pass = new List<string>();
			clicked = false;
		}

		internal static void EndPass()
		{
			shown = pass;
			if (clicked) click = null;
		}

		static bool Press(string text)
		{
			pass.Add("[" + text + "]");
			if (click == null || clicked || text != click) return false;
			clicked = true;
			return true;
		}

		static string Name(Texture image) { return image == null ? string.Empty : image.name; }

		public static bool Button(Rect position, string text) { return Press(text); }
		public static bool Button(Rect position, Texture image) { return Press(Name(image)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Press(Name(image)); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Press(content.text); }

		public static void Label(Rect position, string text) { if (!string.IsNullOrEmpty(text)) pass.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void Box(Rect position, string text) { Label(position, text); }
		public static void Box(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void DrawTexture(Rect position, Texture image) { }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Label(clientRect, text);
			func(id);
			return clientRect;
		}
	}
}
