// Stand-in for the game engine's GUI (UnityEngine GUI, GUILayout, GUIUtility): nothing is drawn. Each call made
// in OnGUI is recorded for the frame with its kind, its rect in screen space (groups applied), its text or
// texture name and the content colour; so are the GUITextures and GUITexts on screen. GUI.Button is true when
// the frame's click falls inside its rect. The screen is 1280 x 800.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleToFit }

	public class GuiRecord
	{
		public string Kind, Text, Texture;
		public Rect Rect;
		public Color Color;

		public override string ToString()
		{
			string what = Text != null ? $"\"{Text.Replace("\n", "\\n")}\"" : $"[{Texture}]";
			string color = Color.r == 1 && Color.g == 1 && Color.b == 1 && Color.a == 1 ? "" : $" color {Color}";
			return $"{Kind} {Rect} {what}{color}";
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		/// <summary>A style named in the skin; the stand-in skin has no styles of its own.</summary>
		public static implicit operator GUIStyle(string name) => new GUIStyle();
	}

	public static class GUI
	{
		internal static readonly List<GuiRecord> records = new List<GuiRecord>();
		static readonly Stack<Rect> groups = new Stack<Rect>();
		internal static Vector2 offset;

		public static GUISkin skin;
		public static Color contentColor = Color.white;
		public static bool enabled = true;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>Each script's OnGUI starts with the default GUI state.</summary>
		internal static void BeginCall()
		{
			skin = null;
			contentColor = Color.white;
			enabled = true;
			matrix = Matrix4x4.identity;
			groups.Clear();
			offset = new Vector2(0, 0);
			GUILayout.y = 0;
		}

		internal static GuiRecord Record(string kind, Rect position, string text, Texture image, Color color)
		{
			position.x += offset.x;
			position.y += offset.y;
			var r = new GuiRecord { Kind = kind, Rect = position, Text = text, Texture = image?.name, Color = color };
			records.Add(r);
			return r;
		}

		static GuiRecord Record(string kind, Rect position, string text, Texture image) => Record(kind, position, text, image, contentColor);

		/// <summary>The object's GUITexture and GUIText, where they fall on the screen.</summary>
		internal static void AddScreenElements(GameObject go)
		{
			Vector3 p = go.transform.position;
			float w = Screen.width, h = Screen.height;
			if (go.guiTexture is GUITexture t && t.enabled && t.texture != null)
			{
				Rect inset = t.pixelInset;
				var r = new Rect(p.x * w + inset.x, h - (p.y * h + inset.y + inset.height), inset.width, inset.height);
				if (r.width > 0 && r.height > 0 && r.x < w && r.x + r.width > 0 && r.y < h && r.y + r.height > 0)
					records.Add(new GuiRecord { Kind = "GUITexture", Rect = r, Texture = t.texture.name, Color = t.color });
			}
			if (go.guiText is GUIText text && text.enabled && text.text != "")
				records.Add(new GuiRecord { Kind = "GUIText", Rect = new Rect(p.x * w, h - p.y * h, 0, 0), Text = text.text, Color = Color.white });
		}

		public static void Label(Rect position, string text) => Record("Label", position, text, null);
		public static void Label(Rect position, Texture image) => Record("Label", position, null, image);
		public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text, style.normal.background);

		public static bool Button(Rect position, string text)
		{
			GuiRecord r = Record("Button", position, text, null);
			return enabled && Input.click is Vector2 click && r.Rect.Contains(click);
		}

		public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, null, image);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => DrawTexture(position, image);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) => DrawTexture(position, image);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => DrawTexture(position, image);

		public static void BeginGroup(Rect position)
		{
			groups.Push(position);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup()
		{
			Rect r = groups.Pop();
			offset = new Vector2(offset.x - r.x, offset.y - r.y);
		}
	}

	public static class GUILayout
	{
		internal static float y;

		/// <summary>Laid out down the left edge, 20 pixels a line.</summary>
		public static void Label(string text)
		{
			GUI.Record("Label", new Rect(0, y, 200, 20), text, null, GUI.contentColor);
			y += 20;
		}
	}

	public static class GUIUtility
	{
		/// <summary>Turns GUI.matrix by angle degrees about the pivot, a point of the current group.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			var p = new Vector3(pivot.x + GUI.offset.x, pivot.y + GUI.offset.y, 0);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.identity, Vector3.one) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), Vector3.one)
				* Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
