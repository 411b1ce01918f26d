// Stand-in for Unity's immediate-mode GUI. Nothing is drawn: each control of a frame is recorded
// for the host to print, and the taps and typed text that the host feeds are answered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIContent
    {
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyle
    {
        public Font font;
        public Vector2 contentOffset;
        public TextAnchor alignment;

        // The stand-in's font is 14 pixels a character and 30 pixels a line; lines wrap at the width.
        public float CalcHeight(GUIContent content, float width)
        {
            int perLine = Math.Max(1, (int)(width / 14));
            return content.text.Split('\n').Sum(line => Math.Max(1, (line.Length + perLine - 1) / perLine)) * 30;
        }
    }

    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle label = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle();
    }

    public static class GUI
    {
        static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
        static GUISkin current;
        // Where the finger went down and up this frame, in GUI pixels from the top left.
        internal static Vector2? down, up;
        internal static string typed;
        internal static readonly List<string> drawn = new List<string>();
        static bool downTaken, upUsed;
        static Rect? pressed;
        static int fields, focused = -1;
        static string nextName = "", focusedName = "";
        static Vector2 offset;
        static Rect? clip;

        public static GUISkin skin { get => current ?? defaultSkin; set => current = value; }

        internal static void BeginFrame()
        {
            drawn.Clear();
            current = null;
            downTaken = upUsed = false;
            fields = 0;
            offset = Vector2.zero;
            clip = null;
            // A finger going down moves the focus: to the text field under it, else away.
            if (down != null)
                (focused, focusedName, pressed) = (-1, "", null);
        }

        internal static void EndFrame() => typed = null;

        static Rect OnScreen(Rect position) => new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);

        // The control's place on the screen, or null where a scroll view clips it away.
        static Rect? Place(string kind, Rect position, string name, string text)
        {
            Rect screen = OnScreen(position);
            if (clip is Rect c && !c.Overlaps(screen))
                return null;
            drawn.Add($"{kind} {screen} {name}" + (string.IsNullOrEmpty(text) ? "" : $" \"{text.Replace("\n", "\\n")}\""));
            return screen;
        }

        static bool Hit(Rect screen, Vector2? point) => point is Vector2 p && screen.Contains(p) && (clip == null || clip.Value.Contains(p));

        // The first control drawn under the finger takes its going down.
        static bool TakeDown(Rect screen)
        {
            if (downTaken || !Hit(screen, down))
                return false;
            return downTaken = true;
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => Place("Texture", position, $"{image.width}x{image.height} {image.name}".Trim(), null);

        public static void Label(Rect position, string text) => Place("Label", position, skin.name, text);

        public static void Box(Rect position, string text) => Place("Box", position, skin.name, text);

        // Fires when the finger went down and comes up on it.
        public static bool Button(Rect position, string text)
        {
            if (!(Place("Button", position, skin.name, text) is Rect screen))
                return false;
            if (TakeDown(screen))
                pressed = screen;
            if (upUsed || !screen.Equals(pressed) || !Hit(screen, up))
                return false;
            pressed = null;
            return upUsed = true;
        }

        public static void SetNextControlName(string name) => nextName = name;

        public static string GetNameOfFocusedControl() => focusedName;

        public static string TextField(Rect position, string text, int maxLength)
        {
            int id = fields++;
            string name = nextName;
            nextName = "";
            if (TakeDown(OnScreen(position)))
                (focused, focusedName) = (id, name);
            if (focused == id && typed != null)
                text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            Place("TextField", position, skin.name, text);
            return text;
        }

        // The view shows the part of viewRect at scrollPosition, which is clamped to the content.
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
            scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
            drawn.Add($"ScrollView {position} at {scrollPosition.x:0},{scrollPosition.y:0}");
            offset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
            clip = position;
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            offset = Vector2.zero;
            clip = null;
        }
    }
}
