// Stand-in for Unity 4's immediate-mode GUI (the engine itself is not rebuilt): nothing is drawn;
// each call is recorded for the frame with its place on screen, and a click given to the player
// is taken by the first button, slider or text field under it.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's immediate-mode GUI without drawing anything. Each call appends a GuiElement
    /// with its screen rect to the frame's drawn list, shifted by the offsets of any open groups
    /// and windows. A pending click is consumed by the first recorded button, text field or slider
    /// whose rect holds it, and a clicked text field takes the focus for typed text.
    /// </summary>
    public enum TextAnchor
    {
        UpperLeft,
        MiddleLeft,
        MiddleCenter
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public TextAnchor alignment;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        /// <summary>
        /// Only the box style exists here, while Unity's GUISkin carries a style for every kind of
        /// control.
        /// </summary>
        public GUIStyle box = new GUIStyle { name = "box" };
    }

    /// <summary>One thing a GUI call drew this frame, on screen coordinates.</summary>
    public sealed class GuiElement
    {
        public string kind;
        public Rect rect;
        public string text;
        public string image;
        public float value;
        public string style;

        public override string ToString()
        {
            string line = kind + " " + rect;
            if (!string.IsNullOrEmpty(text))
            {
                line += " \"" + text.Replace("\n", "\\n") + "\"";
            }
            if (image != null)
            {
                line += " [" + image + "]";
            }
            if (kind.EndsWith("Slider"))
            {
                line += " value " + value.ToString("0.###", CultureInfo.InvariantCulture);
            }
            if (!string.IsNullOrEmpty(style))
            {
                line += " style " + style;
            }
            return line;
        }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        private static readonly GUISkin defaultSkin = new GUISkin();
        private static GUISkin currentSkin;
        private static readonly Stack<Vector2> offsets = new Stack<Vector2>();
        private static Vector2 offset;
        internal static Vector2? click;
        internal static string typed;
        internal static Rect? focus;
        internal static readonly List<GuiElement> drawn = new List<GuiElement>();

        /// <summary>Setting null gives back the default skin, as in Unity.</summary>
        public static GUISkin skin
        {
            get { return currentSkin ?? defaultSkin; }
            set { currentSkin = value; }
        }

        /// <summary>Each script's OnGUI starts with the default skin and no open group.</summary>
        internal static void BeginCall()
        {
            currentSkin = null;
            offsets.Clear();
            offset = new Vector2(0f, 0f);
        }

        private static GuiElement Record(string kind, Rect rect, string text, Texture image, GUIStyle style)
        {
            GuiElement element = new GuiElement
            {
                kind = kind,
                rect = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height),
                text = text,
                image = image != null ? image.name : null,
                style = style != null ? style.name : null
            };
            drawn.Add(element);
            return element;
        }

        private static bool Clicked(GuiElement element)
        {
            if (click.HasValue && element.rect.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        public static void Box(Rect position, string text)
        {
            Record("Box", position, text, null, null);
        }

        public static void Box(Rect position, Texture image)
        {
            Record("Box", position, null, image, null);
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Record("Box", position, text, null, style);
        }

        public static void Box(Rect position, Texture image, GUIStyle style)
        {
            Record("Box", position, null, image, style);
        }

        public static void Label(Rect position, string text)
        {
            Record("Label", position, text, null, null);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Record("DrawTexture", position, null, image, null);
        }

        public static bool Button(Rect position, string text)
        {
            return Clicked(Record("Button", position, text, null, null));
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Clicked(Record("Button", position, text, null, style));
        }

        /// <summary>A clicked field takes the focus; the focused field takes what was typed as its text.</summary>
        public static string TextField(Rect position, string text)
        {
            GuiElement element = Record("TextField", position, text, null, null);
            if (Clicked(element))
            {
                focus = element.rect;
            }
            if (focus.Equals(element.rect) && typed != null)
            {
                text = typed;
                typed = null;
                element.text = text;
            }
            return text;
        }

        public static string TextArea(Rect position, string text)
        {
            // Typing never reaches a text area in this stub, so the text comes back unchanged,
            // whereas Unity returns the edited string.
            Record("TextArea", position, text, null, null);
            return text;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            GuiElement element = Record("HorizontalSlider", position, null, null, null);
            Vector2? point = click;
            if (Clicked(element))
            {
                value = leftValue + (point.Value.x - element.rect.x) / element.rect.width * (rightValue - leftValue);
            }
            element.value = value;
            return value;
        }

        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            GuiElement element = Record("VerticalSlider", position, null, null, null);
            Vector2? point = click;
            if (Clicked(element))
            {
                value = topValue + (point.Value.y - element.rect.y) / element.rect.height * (bottomValue - topValue);
            }
            element.value = value;
            return value;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            return Window(id, clientRect, func, text, null);
        }

        /// <summary>The window's function runs inside it: what it draws is placed relative to the window.</summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Record("Window", clientRect, text, null, style);
            BeginGroup(clientRect);
            func(id);
            EndGroup();
            // The rect always comes back as given, so a window never moves here, while Unity
            // returns a moved rect when the window is dragged with GUI.DragWindow.
            return clientRect;
        }

        public static void BeginGroup(Rect position)
        {
            Record("Group", position, null, null, null);
            offsets.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }

        public static void EndGroup()
        {
            offset = offsets.Pop();
        }
    }
}
