// Engine stand-in (Unity 4 is not here): the immediate GUI. Nothing is drawn: each frame records what the
// OnGUI calls drew (labels, buttons, textures), a typed click makes one button return true, typed text fills a field.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

	[Serializable]
	public partial class GUIStyleState { public Texture2D background; }

	[Serializable]
	public partial class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public Font font;
		public int fontSize;
		public GUIStyle() { }
		/// <summary>
		/// Copies only name, normal, font and fontSize, and shares the same normal state object;
		/// Unity's copy takes every setting, hover and active included.
		/// </summary>
		public GUIStyle(GUIStyle other) { name = other.name; normal = other.normal; font = other.font; fontSize = other.fontSize; }
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public partial class GUISkin : Object
	{
		public Font font;
		public GUIStyle box = new GUIStyle { name = "box" }, label = new GUIStyle { name = "label" }, button = new GUIStyle { name = "button" }, textField = new GUIStyle { name = "textfield" };
	}

	public partial class GUIContent
	{
		public string text = "";
		public Texture image;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
	}

	/// <summary>One thing an OnGUI call drew: kind is label, button, texture, box or field.</summary>
	public sealed class GuiItem
	{
		public string Kind, Text;
		public bool Enabled = true;
		public Rect Position;
		public override string ToString() { return Kind + ": " + Text + (Enabled ? "" : " (disabled)"); }
	}

	public static partial class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		public static bool enabled = true, changed;
		public static int depth;

		static List<GuiItem> current = new List<GuiItem>();
		static string clickName, typedText;
		static int clickIndex, seen;
		/// <summary>What the last frame's OnGUI calls drew, in order.</summary>
		public static IReadOnlyList<GuiItem> LastFrame { get; private set; } = new List<GuiItem>();

		internal static void Reset() { current = new List<GuiItem>(); LastFrame = current; clickName = typedText = null; }
		internal static void BeginFrame() { current = new List<GuiItem>(); seen = 0; }
		internal static void BeginBehaviour() { skin = null; color = backgroundColor = contentColor = Color.white; enabled = true; changed = false; depth = 0; }
		internal static void EndFrame() { LastFrame = current; clickName = null; typedText = null; }

		/// <summary>The next frame's button drawn with this style name or text returns true: by default the
		/// last one so named in the last frame (the one on top), or the occurrence given (0 = first).</summary>
		public static void Click(string name, int occurrence = -1)
		{
			clickName = name;
			int count = LastFrame.Count(i => i.Kind == "button" && Names(i).Contains(name));
			clickIndex = occurrence >= 0 ? occurrence : Math.Max(0, count - 1);
		}
		/// <summary>The next frame's first text field gets this text.</summary>
		public static void Type(string text) { typedText = text; }
		static string[] Names(GuiItem i) { return i.Text.Split(" / "); }

		static string TexName(Texture t) { return t ? t.name : "(none)"; }
		static string Describe(string text, Texture image, GUIStyle style)
		{
			var names = new List<string>();
			if (style != null && style.name != "") names.Add(style.name);
			if (!string.IsNullOrEmpty(text)) names.Add(text);
			if (image) names.Add(image.name);
			return names.Count == 0 ? "(unnamed)" : string.Join(" / ", names);
		}
		static void Record(string kind, string text, Rect r) { current.Add(new GuiItem { Kind = kind, Text = text, Enabled = enabled, Position = r }); }

		public static void DrawTexture(Rect r, Texture t) { Record("texture", TexName(t), r); }
		public static void Label(Rect r, string text) { Record("label", text, r); }
		public static void Label(Rect r, string text, GUIStyle style) { Record("label", text, r); }
		public static void Label(Rect r, Texture t) { Record("texture", TexName(t), r); }
		public static void Label(Rect r, Texture t, GUIStyle style) { Label(r, t); }
		public static void Label(Rect r, GUIContent c) { Label(r, c, null); }
		public static void Label(Rect r, GUIContent c, GUIStyle style) { if (c.image) Label(r, c.image); if (!string.IsNullOrEmpty(c.text)) Label(r, c.text); }

		public static bool Button(Rect r, string text) { return Button(r, text, null, null); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Button(r, text, null, style); }
		public static bool Button(Rect r, Texture image) { return Button(r, null, image, null); }
		public static bool Button(Rect r, Texture image, GUIStyle style) { return Button(r, null, image, style); }
		public static bool Button(Rect r, GUIContent c) { return Button(r, c.text, c.image, null); }
		public static bool Button(Rect r, GUIContent c, GUIStyle style) { return Button(r, c.text, c.image, style); }
		static bool Button(Rect r, string text, Texture image, GUIStyle style)
		{
			string name = Describe(text, image, style);
			Record("button", name, r);
			// A button returns true only for a name passed to Click and never for a mouse press;
			// Unity returns true when the user clicks the button.
			if (clickName == null || !name.Split(" / ").Contains(clickName)) return false;
			if (seen++ != clickIndex) return false;
			clickName = null;
			return enabled;
		}

		public static string TextField(Rect r, string text) { return TextField(r, text, -1, null); }
		public static string TextField(Rect r, string text, int maxLength) { return TextField(r, text, maxLength, null); }
		public static string TextField(Rect r, string text, GUIStyle style) { return TextField(r, text, -1, style); }
		public static string TextField(Rect r, string text, int maxLength, GUIStyle style)
		{
			if (typedText != null && enabled)
			{
				text = maxLength >= 0 && typedText.Length > maxLength ? typedText.Substring(0, maxLength) : typedText;
				typedText = null;
				changed = true;
			}
			Record("field", text, r);
			return text;
		}

		/// <summary>
		/// Groups are ignored, so positions recorded inside one are not shifted; Unity moves and
		/// clips the controls in a group by its rectangle.
		/// </summary>
		public static void BeginGroup(Rect r) { }
		public static void EndGroup() { }
	}

	public static partial class Graphics
	{
		public static void DrawTexture(Rect r, Texture t) { GUI.DrawTexture(r, t); }
		/// <summary>
		/// The source rectangle and borders are ignored, and the whole texture is recorded as
		/// drawn.
		/// </summary>
		public static void DrawTexture(Rect r, Texture t, Rect source, int left, int right, int top, int bottom) { GUI.DrawTexture(r, t); }
	}

	public partial class GUIElement : Behaviour
	{
		/// <summary>Whether a screen point (touch position) falls on the element's pixel rectangle.</summary>
		public bool HitTest(Vector3 screen) { return HitTest(screen, null); }
		public bool HitTest(Vector3 screen, Camera camera) { return GetScreenRect().Contains(screen); }
		public virtual Rect GetScreenRect() { return new Rect(); }
	}
	public partial class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = Color.gray;
		public Rect pixelInset;
		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}
	public partial class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
	}
	public partial class TextMesh : Component { public string text = ""; }
}
