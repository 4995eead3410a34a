// Stand-in for the Unity engine: immediate-mode GUI (recorded per frame), input, events, on-screen keyboard and screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2 }

	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

	public enum TextClipping { Overflow = 0, Clip = 1 }

	public class Font : Object
	{
		public int fontSize;

		public Font() { }
		public Font(string name) { this.name = name; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap;
		public bool richText = true;
		public TextClipping clipping;
		public GUIStyleState normal = new GUIStyleState();
		public string name = "";

		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			font = other.font;
			fontSize = other.fontSize;
			fontStyle = other.fontStyle;
			alignment = other.alignment;
			wordWrap = other.wordWrap;
			richText = other.richText;
			clipping = other.clipping;
			normal = new GUIStyleState();
			normal.textColor = other.normal.textColor;
			normal.background = other.normal.background;
			name = other.name;
		}

		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public string tooltip = "";

		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }

		public static GUIContent none { get { return new GUIContent(""); } }
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	// One thing drawn in a frame: a texture or a text, with where it went on the screen.
	public class DrawItem
	{
		public string Kind;
		public string Text;
		public Texture Texture;
		public Rect Rect;
		public Rect Given;
		public Color Color;
		public GUIStyle Style;

		public override string ToString()
		{
			return Kind + " " + (Kind == "label" ? "\"" + Text + "\"" : Text) + " at (" + Num(Rect.x) + "," + Num(Rect.y) + "," + Num(Rect.width) + "," + Num(Rect.height) + ")";
		}

		static string Num(float f)
		{
			return Math.Round(f, 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public static class GUI
	{
		static GUISkin sSkin;

		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;
		public static bool enabled = true;

		public static GUISkin skin
		{
			get { if (sSkin == null) sSkin = new GUISkin(); return sSkin; }
			set { sSkin = value; }
		}

		static Rect ToScreen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.xMin, r.yMin, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMin, 0));
			Vector3 c = matrix.MultiplyPoint3x4(new Vector3(r.xMin, r.yMax, 0));
			Vector3 d = matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax, 0));
			float x0 = Math.Min(Math.Min(a.x, b.x), Math.Min(c.x, d.x));
			float x1 = Math.Max(Math.Max(a.x, b.x), Math.Max(c.x, d.x));
			float y0 = Math.Min(Math.Min(a.y, b.y), Math.Min(c.y, d.y));
			float y1 = Math.Max(Math.Max(a.y, b.y), Math.Max(c.y, d.y));
			return new Rect(x0, y0, x1 - x0, y1 - y0);
		}

		static void Record(string kind, string text, Texture tex, Rect position, GUIStyle style)
		{
			DrawItem d = new DrawItem();
			d.Kind = kind;
			d.Text = text;
			d.Texture = tex;
			d.Given = position;
			d.Rect = ToScreen(position);
			d.Color = color;
			d.Style = style;
			Player.Record(d);
		}

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill, true, 0); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image, scaleMode, true, 0); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image, scaleMode, alphaBlend, 0); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (image == null) return;
			Record("texture", image.name, image, position, null);
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { DrawTextureWithTexCoords(position, image, texCoords, true); }

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend)
		{
			if (image == null) return;
			Record("texture", image.name, image, position, null);
		}

		public static void Label(Rect position, string text) { Label(position, text, skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", text ?? "", null, position, style); }
		public static void Label(Rect position, GUIContent content) { Label(position, content, skin.label); }

		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			if (content == null) return;
			if (content.image != null) Record("texture", content.image.name, content.image, position, style);
			if (!string.IsNullOrEmpty(content.text)) Record("label", content.text, null, position, style);
		}

		public static void Label(Rect position, Texture image) { if (image != null) Record("texture", image.name, image, position, null); }

		public static void BeginGroup(Rect position) { sGroups.Push(matrix); matrix = matrix * Matrix4x4.TRS(new Vector3(position.x, position.y, 0), Quaternion.identity, Vector3.one); }
		public static void EndGroup() { if (sGroups.Count > 0) matrix = sGroups.Pop(); }

		static readonly Stack<Matrix4x4> sGroups = new Stack<Matrix4x4>();

		internal static void ResetFrame()
		{
			sGroups.Clear();
		}

		internal static void ResetAll()
		{
			color = Color.white;
			backgroundColor = Color.white;
			contentColor = Color.white;
			matrix = Matrix4x4.identity;
			depth = 0;
			enabled = true;
			sSkin = null;
			sGroups.Clear();
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Matrix4x4 m = Matrix4x4.TRS(new Vector3(pivotPoint.x, pivotPoint.y, 0), Quaternion.Euler(0, 0, angle), Vector3.one)
				* Matrix4x4.TRS(new Vector3(-pivotPoint.x, -pivotPoint.y, 0), Quaternion.identity, Vector3.one);
			GUI.matrix = m * GUI.matrix;
		}

		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			Matrix4x4 m = Matrix4x4.TRS(new Vector3(pivotPoint.x, pivotPoint.y, 0), Quaternion.identity, new Vector3(scale.x, scale.y, 1))
				* Matrix4x4.TRS(new Vector3(-pivotPoint.x, -pivotPoint.y, 0), Quaternion.identity, Vector3.one);
			GUI.matrix = m * GUI.matrix;
		}
	}

	public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8 }

	public class Event
	{
		public Vector2 mousePosition;
		public EventType type = EventType.Repaint;
		public int button;
		public int clickCount;

		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; } }

		public static Event current;

		public void Use() { }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Vector3 gravity;
		public Vector3 rotationRate;
		public Vector3 userAcceleration;
		public Quaternion attitude = Quaternion.identity;
	}

	public static class Input
	{
		static readonly Gyroscope sGyro = new Gyroscope();

		internal static bool sHeld;
		internal static bool sDown;
		internal static bool sUp;
		internal static Vector2 sGuiPos;

		public static bool multiTouchEnabled = true;

		public static Gyroscope gyro { get { return sGyro; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }

		// Screen coordinates: origin at the bottom left.
		public static Vector3 mousePosition { get { return new Vector3(sGuiPos.x, Screen.height - sGuiPos.y, 0); } }

		public static bool GetMouseButton(int button) { return button == 0 && sHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && sDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && sUp; }

		public static void ResetInputAxes() { }

		internal static void ResetAll()
		{
			sHeld = false;
			sDown = false;
			sUp = false;
			sGuiPos = Vector2.zero;
			multiTouchEnabled = true;
			sGyro.enabled = false;
			sGyro.gravity = Vector3.zero;
		}
	}

	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	public class TouchScreenKeyboard
	{
		internal int mDoneAfterFrame = -1;

		public string text = "";
		public bool active = true;
		public bool done;
		public bool wasCanceled;
		public TouchScreenKeyboardType type;

		public static bool hideInput;

		internal static TouchScreenKeyboard sOpen;

		public static TouchScreenKeyboard Open(string text) { return Open(text, TouchScreenKeyboardType.Default); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return Open(text, keyboardType, true); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) { return Open(text, keyboardType, autocorrection, false); }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline)
		{
			if (sOpen != null && sOpen.active)
			{
				sOpen.active = false;
				sOpen.wasCanceled = true;
			}
			TouchScreenKeyboard k = new TouchScreenKeyboard();
			k.text = text ?? "";
			k.type = keyboardType;
			sOpen = k;
			return k;
		}
	}

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait;
		public static bool autorotateToPortraitUpsideDown;
		public static bool autorotateToLandscapeLeft = true;
		public static bool autorotateToLandscapeRight = true;
		public static int sleepTimeout;
		public static float dpi { get { return 160f; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
