// Stand-in for Unity's immediate-mode GUI: nothing is rendered; each call is recorded in the frame's
// screen list of the Engine stand-in, and a button is pressed by its order among the frame's buttons.
namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Engine.screen.Add (new Drawn ("button", style.name, text, position));
			return Engine.buttons++ == Engine.click;
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Engine.screen.Add (new Drawn ("label", style.name, text, position));
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Engine.screen.Add (new Drawn ("texture", image.name, null, position));
		}
	}

	// The event that OnGUI handles. The stand-in calls OnGUI once a frame, as Unity's repaint pass.
	public class Event
	{
		public static readonly Event current = new Event ();
		public EventType type = EventType.Repaint;
	}

	public enum EventType
	{
		Repaint
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public bool wordWrap;
		public float fixedWidth;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color blue { get { return new Color (0, 0, 1, 1); } }
	}
}
