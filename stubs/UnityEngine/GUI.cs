// Stand-in for the Unity 3 engine's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle, Event).
// It draws nothing. Each frame's OnGUI pass records the controls it is given (kind, text, order),
// so the host can print the screen; a button or toggle returns true in the pass after the host
// clicked it, and a text field returns what the host typed into it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// GUI holds one pending host click and one pending typed text in statics. EndFrame makes the
	/// recorded list LastControls and cancels an unused Type. It re-aims an unused Click at the
	/// first enabled button or toggle with the same text, or drops it if there is none. GUILayout
	/// forwards to GUI with empty rects, and controls ignore positions, styles and layout options.
	/// </summary>
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, repaint = 7, Repaint = 7, layout = 8, Layout = 8, Used = 12 }

	public class Event
	{
		static readonly Event pass = new Event();

		/// <summary>
		/// This is always one shared Event whose type starts as Repaint and changes only if code
		/// sets it, so each OnGUI call is a single pass; in Unity, Event.current changes per event,
		/// with separate Layout and Repaint passes.
		/// </summary>
		public static Event current { get { return pass; } }
		public EventType type { get; set; }
		public KeyCode keyCode { get; set; }
		public Vector2 mousePosition { get; set; }

		Event() { type = EventType.Repaint; }
	}

	/// <summary>One control drawn in an OnGUI pass, as the host prints it.</summary>
	public class GUIControl
	{
		public int Index;
		public string Kind;
		public string Text;
		public bool Enabled;
		/// <summary>A toggle's value as drawn.</summary>
		public bool On;
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyle()
		{
			name = "";
			normal = new GUIStyleState();
			hover = new GUIStyleState();
			active = new GUIStyleState();
			onNormal = new GUIStyleState();
			onHover = new GUIStyleState();
			onActive = new GUIStyleState();
			focused = new GUIStyleState();
			alignment = TextAnchor.UpperLeft;
		}

		/// <summary>
		/// Copies only the listed settings and gives the copy fresh, empty style states, so
		/// backgrounds and text colors are not carried over; Unity's copy constructor copies those
		/// too.
		/// </summary>
		public GUIStyle(GUIStyle other) : this()
		{
			if (other == null)
				return;
			name = other.name;
			alignment = other.alignment;
			fontSize = other.fontSize;
			fontStyle = other.fontStyle;
			wordWrap = other.wordWrap;
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
			stretchWidth = other.stretchWidth;
			stretchHeight = other.stretchHeight;
		}

		public string name { get; set; }
		public GUIStyleState normal { get; set; }
		public GUIStyleState hover { get; set; }
		public GUIStyleState active { get; set; }
		public GUIStyleState onNormal { get; set; }
		public GUIStyleState onHover { get; set; }
		public GUIStyleState onActive { get; set; }
		public GUIStyleState focused { get; set; }
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public bool wordWrap { get; set; }
		public float fixedWidth { get; set; }
		public float fixedHeight { get; set; }
		public bool stretchWidth { get; set; }
		public bool stretchHeight { get; set; }

		public static GUIStyle none { get { return new GUIStyle(); } }

		// A style named by a string is looked up in the current skin; a missing one is blank.
		public static implicit operator GUIStyle(string styleName)
		{
			return GUI.skin.GetStyle(styleName);
		}
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

		public GUISkin()
		{
			box = Named("box");
			button = Named("button");
			label = Named("label");
			textField = Named("textfield");
			textArea = Named("textarea");
			toggle = Named("toggle");
			window = Named("window");
			scrollView = Named("scrollview");
		}

		static GUIStyle Named(string n)
		{
			GUIStyle s = new GUIStyle();
			s.name = n;
			return s;
		}

		public GUIStyle box { get; set; }
		public GUIStyle button { get; set; }
		public GUIStyle label { get; set; }
		public GUIStyle textField { get; set; }
		public GUIStyle textArea { get; set; }
		public GUIStyle toggle { get; set; }
		public GUIStyle window { get; set; }
		public GUIStyle scrollView { get; set; }

		/// <summary>Adds a custom style, as a skin asset holds them.</summary>
		public void AddStyle(string styleName)
		{
			styles[styleName] = Named(styleName);
		}

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s;
			if (styleName == null)
				return new GUIStyle();
			if (styles.TryGetValue(styleName, out s))
				return s;
			switch (styleName.ToLowerInvariant())
			{
				case "box": return box;
				case "button": return button;
				case "label": return label;
				case "textfield": return textField;
				case "textarea": return textArea;
				case "toggle": return toggle;
				case "window": return window;
			}
			// An unknown name gives a fresh blank style under that name; Unity's GetStyle warns
			// and returns the skin's error style. scrollview, missing from the switch, likewise
			// gives a blank style, not the skin's scrollView.
			return Named(styleName);
		}
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		static GUISkin defaultSkin;
		static GUISkin currentSkin;
		static List<GUIControl> recording = new List<GUIControl>();
		static List<GUIControl> last = new List<GUIControl>();
		static int clickIndex = -1;
		static string clickText;
		static int typeIndex = -1;
		static string typeText;

		public static Color color { get; set; }
		public static Color contentColor { get; set; }
		public static Color backgroundColor { get; set; }
		public static bool enabled { get; set; }
		public static int depth { get; set; }
		public static bool changed { get; set; }

		static GUI()
		{
			color = Color.white;
			contentColor = Color.white;
			backgroundColor = Color.white;
			enabled = true;
		}

		public static GUISkin skin
		{
			get
			{
				if (currentSkin == null)
				{
					if (defaultSkin == null)
						defaultSkin = new GUISkin();
					return defaultSkin;
				}
				return currentSkin;
			}
			set { currentSkin = value; }
		}

		// ---- what the host sees and does ----

		/// <summary>The controls of the last finished pass.</summary>
		public static List<GUIControl> LastControls { get { return last; } }

		/// <summary>The next pass's control number index returns true, if it still shows that text.</summary>
		public static void Click(int index, string text)
		{
			clickIndex = index;
			clickText = text;
		}

		public static bool ClickPending { get { return clickIndex >= 0; } }

		/// <summary>How many host clicks a button or toggle has taken so far.</summary>
		public static int ClicksTaken;

		/// <summary>The next pass's text field number index returns text.</summary>
		public static void Type(int index, string text)
		{
			typeIndex = index;
			typeText = text;
		}

		internal static void BeginFrame()
		{
			recording = new List<GUIControl>();
			enabled = true;
		}

		internal static void BeginBehaviour()
		{
			enabled = true;
			color = Color.white;
			contentColor = Color.white;
			currentSkin = null;
			depth = 0;
		}

		internal static void EndFrame()
		{
			last = recording;
			if (clickIndex >= 0)
			{
				// The control moved: aim at the first one with the same text in the next pass.
				int found = last.FindIndex(c => (c.Kind == "button" || c.Kind == "toggle") && c.Text == clickText && c.Enabled);
				clickIndex = found;
			}
			typeIndex = -1;
		}

		static GUIControl Record(string kind, string text)
		{
			GUIControl c = new GUIControl();
			c.Index = recording.Count;
			c.Kind = kind;
			c.Text = text ?? "";
			c.Enabled = enabled;
			recording.Add(c);
			return c;
		}

		static bool Pressable(string kind, string text)
		{
			GUIControl c = Record(kind, text);
			if (c.Index == clickIndex && c.Enabled && c.Text == clickText)
			{
				clickIndex = -1;
				ClicksTaken++;
				changed = true;
				return true;
			}
			return false;
		}

		static string Field(string text)
		{
			return Field(text, (char)0);
		}

		// A password field draws its mask character in place of each letter.
		static string Field(string text, char mask)
		{
			GUIControl c = Record("field", mask == 0 ? text : new string(mask, text.Length));
			if (c.Index == typeIndex && c.Enabled)
			{
				typeIndex = -1;
				c.Text = mask == 0 ? typeText : new string(mask, typeText.Length);
				changed = true;
				return typeText;
			}
			return text;
		}

		static string Caption(Texture image)
		{
			return image == null ? "" : "[" + image.name + "]";
		}

		// ---- GUI ----

		public static bool Button(Rect position, string text) { return Pressable("button", text); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Pressable("button", text); }
		public static bool Button(Rect position, Texture image) { return Pressable("button", Caption(image)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressable("button", Caption(image)); }

		public static bool Toggle(Rect position, bool value, string text)
		{
			bool clicked = Pressable("toggle", text);
			recording[recording.Count - 1].On = value;
			return clicked ? !value : value;
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			return Toggle(position, value, text);
		}

		public static void Label(Rect position, string text) { Record("label", text); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", text); }
		/// <summary>
		/// Records nothing, so image labels and boxes never appear in LastControls, unlike
		/// DrawTexture; Unity draws the image.
		/// </summary>
		public static void Label(Rect position, Texture image) { }
		public static void Box(Rect position, string text) { Record("box", text); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("box", text); }
		public static void Box(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image) { Record("image", Caption(image)); }
		public static string TextField(Rect position, string text) { return Field(text); }
		/// <summary>
		/// maxLength is ignored, so typed text comes back whole; Unity cuts the field's text to
		/// maxLength.
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength) { return Field(text); }
		public static string TextField(Rect position, string text, GUIStyle style) { return Field(text); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return Field(text); }
		public static string PasswordField(Rect position, string password, char maskChar) { return Field(password, maskChar); }
		public static string PasswordField(Rect position, string password, char maskChar, int maxLength) { return Field(password, maskChar); }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
		public static void SetNextControlName(string name) { }
		public static void FocusControl(string name) { }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static GUILayoutOption MinWidth(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxWidth(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }

		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(new Rect(), text); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(new Rect(), text); }
		public static bool Button(Texture image, params GUILayoutOption[] options) { return GUI.Button(new Rect(), image); }
		public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(new Rect(), image); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Toggle(new Rect(), value, text); }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(new Rect(), text); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Label(new Rect(), text); }
		public static void Label(Texture image, params GUILayoutOption[] options) { }
		public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options) { }
		public static void Box(string text, params GUILayoutOption[] options) { GUI.Box(new Rect(), text); }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Box(new Rect(), text); }
		public static void Box(Texture image, params GUILayoutOption[] options) { }
		public static string TextField(string text, params GUILayoutOption[] options) { return GUI.TextField(new Rect(), text); }
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return GUI.TextField(new Rect(), text); }
		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.TextField(new Rect(), text); }
		public static string TextArea(string text, params GUILayoutOption[] options) { return GUI.TextField(new Rect(), text); }
		public static string TextArea(string text, int maxLength, params GUILayoutOption[] options) { return GUI.TextField(new Rect(), text); }
		/// <summary>
		/// Goes to TextField, so maskChar is dropped and the password is recorded unmasked, unlike
		/// GUI.PasswordField here and in Unity.
		/// </summary>
		public static string PasswordField(string password, char maskChar, params GUILayoutOption[] options) { return GUI.TextField(new Rect(), password); }
		public static void BeginArea(Rect screenRect) { }
		public static void BeginArea(Rect screenRect, GUIStyle style) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
	}

	public static class GUILayoutUtility
	{
		/// <summary>
		/// Returns a rect at the origin rather than one placed by layout as in Unity; GetLastRect
		/// likewise gives an empty rect.
		/// </summary>
		public static Rect GetRect(float width, float height) { return new Rect(0f, 0f, width, height); }
		public static Rect GetRect(float width, float height, GUIStyle style) { return new Rect(0f, 0f, width, height); }
		public static Rect GetLastRect() { return new Rect(); }
	}
}
