// Stand-in for the Unity engine: immediate-mode GUI (recorded per frame), input, events, on-screen keyboard and screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill = 0 }

	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();
	}

	// One thing drawn in a frame: a texture or a text, with where it went on the screen.
	public class DrawItem
	{
		public string Kind;
		public string Text;
		public Rect Rect;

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
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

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

		static void Record(string kind, string text, Rect position)
		{
			DrawItem d = new DrawItem();
			d.Kind = kind;
			d.Text = text;
			d.Rect = ToScreen(position);
			Player.Record(d);
		}

		/// <summary>
		/// Scale mode, blending and aspect are ignored; only the texture name and screen rect are
		/// recorded, not drawn as Unity does.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (image == null) return;
			Record("texture", image.name, position);
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			if (image == null) return;
			Record("texture", image.name, position);
		}

		/// <summary>
		/// The style is ignored, so font size, alignment, wrapping and text colour leave no trace
		/// in the record.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", text ?? "", position); }

		internal static void ResetAll()
		{
			color = Color.white;
			matrix = Matrix4x4.identity;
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
	}

	public class Event
	{
		public Vector2 mousePosition;

		public static Event current;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Vector3 gravity;
	}

	public static class Input
	{
		static readonly Gyroscope sGyro = new Gyroscope();

		internal static bool sHeld;
		internal static bool sUp;
		internal static Vector2 sGuiPos;

		public static bool multiTouchEnabled = true;

		public static Gyroscope gyro { get { return sGyro; } }
		/// <summary>
		/// Always zero in this stub, unlike Unity, which counts the current touches.
		/// </summary>
		public static int touchCount { get { return 0; } }

		public static bool GetMouseButton(int button) { return button == 0 && sHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && sUp; }

		/// <summary>
		/// Does nothing here; Unity zeroes all axes and buttons for a frame.
		/// </summary>
		public static void ResetInputAxes() { }

		internal static void ResetAll()
		{
			sHeld = false;
			sUp = false;
			sGuiPos = Vector2.zero;
			multiTouchEnabled = true;
			sGyro.enabled = false;
			sGyro.gravity = new Vector3(0, 0, 0);
		}
	}

	public enum TouchScreenKeyboardType { Default = 0, EmailAddress = 7 }

	public class TouchScreenKeyboard
	{
		internal int mDoneAfterFrame = -1;

		public string text = "";
		public bool active = true;
		public bool done;

		internal static TouchScreenKeyboard sOpen;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
		{
			if (sOpen != null) sOpen.active = false;
			TouchScreenKeyboard k = new TouchScreenKeyboard();
			k.text = text ?? "";
			sOpen = k;
			return k;
		}
	}

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4 }

	public static class Screen
	{
		/// <summary>
		/// Fixed size here; Unity reports the actual screen in pixels.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static ScreenOrientation orientation { get { return ScreenOrientation.LandscapeLeft; } }
	}
}
