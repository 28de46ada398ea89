// Stand-in for Unity's immediate GUI: it draws nothing, it notes what was drawn (text or texture name,
// rect, the alpha it is drawn with) for the console host to print; a click set by the host presses what lies under it.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill
	}

	public static class GUI
	{
		public static Color color { get; set; } = new Color(1, 1, 1, 1);
		public static GUISkin skin { get; set; } = new GUISkin();

		// a click for the coming OnGUI calls, in screen points from the top left
		public static Vector3? click;
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text)
		{
			Note("label \"" + text + "\"", position, color.a * skin.label.normal.textColor.a);
		}

		public static bool Button(Rect position, string text)
		{
			Texture2D background = skin.button.normal.background;
			Note("button \"" + text + "\"" + (background != null ? " " + background.name : ""), position, color.a * skin.button.normal.textColor.a);
			return Clicked(position);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			Note("texture " + (image != null ? image.name : "null"), position, color.a);
		}

		// the value at the click's x when the click lies in it
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if(Clicked(position)) value = leftValue + (click.Value.x - position.x) / position.width * (rightValue - leftValue);
			drawn.Add("slider " + Num(value) + " " + Num(position));
			return value;
		}

		static bool Clicked(Rect position)
		{
			return click.HasValue && position.Contains(click.Value);
		}

		static void Note(string what, Rect position, float alpha)
		{
			drawn.Add(what + " " + Num(position) + " a=" + Num(alpha));
		}

		static string Num(Rect r)
		{
			return "[" + Num(r.x) + "," + Num(r.y) + "," + Num(r.width) + "," + Num(r.height) + "]";
		}

		static string Num(float f)
		{
			return f.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label { get; set; } = new GUIStyle();
		public GUIStyle button { get; set; } = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public GUIStyleState hover { get; set; } = new GUIStyleState();
		public GUIStyleState active { get; set; } = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; } = new Color(0, 0, 0);
		public Texture2D background { get; set; }
	}
}
