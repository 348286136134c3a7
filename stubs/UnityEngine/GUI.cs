// Stands in for Unity's immediate-mode GUI: each control drawn is a line of the console's screen.
namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        public static bool changed;

        public static void Label(Rect position, string text)
        {
            Engine.Draw(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.Draw(text);
        }

        /// <summary>
        /// A button counts as clicked only in the frame where its draw-order number equals the
        /// number entered on the command line, not by a pointer inside position as in Unity.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            return Engine.Control(text);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Engine.Control(text);
        }

        public static bool Button(Rect position, Texture2D image)
        {
            return Engine.Control("(image)");
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            if (Engine.Control((value ? "[x] " : "[ ] ") + text))
            {
                changed = true;
                return !value;
            }
            return value;
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            if (Engine.Control("___ " + text) && Engine.typed != null)
            {
                changed = true;
                return Engine.typed.Length > maxLength ? Engine.typed.Substring(0, maxLength) : Engine.typed;
            }
            return text;
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle toggle = new GUIStyle();
        public GUIStyle textField = new GUIStyle();
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUIText : Component
    {
        public string text = string.Empty;
        public int fontSize;
    }

    public class Font : Object
    {
    }

    public class Texture2D : Object
    {
    }

    // Where a control stands does not matter on a text screen: only the order of drawing does.
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }
}
