// Stand-in for the Unity engine (not Unity's code): IMGUI. It records what each frame draws so
// the host can print the screen, and a click of the frame goes to the first control that holds it.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum TextAnchor { MiddleCenter = 4 }

    // OnGUI runs once a frame here, for the repaint event.
    public enum EventType { Repaint = 7 }
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type => EventType.Repaint;
    }

    public class Texture : Object { }
    public class GUISkin : Object { }

    public class GUIStyleState
    {
        public Color textColor = new Color(0, 0, 0, 1);
    }

    public class GUIStyle
    {
        public string name = "";
        public TextAnchor alignment;
        public int fontSize;
        public bool wordWrap;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        internal static readonly List<string> drawn = new List<string>();
        internal static bool clickUsed;
        public static Matrix4x4 matrix;
        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image) => drawn.Add("texture " + image.name);

        public static void Label(Rect position, string text, GUIStyle style)
        {
            float alpha = style.normal.textColor.a;
            drawn.Add("label " + style.name + " \"" + text + "\"" + (alpha < 1 ? " alpha " + alpha.ToString("0.00", CultureInfo.InvariantCulture) : ""));
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add("button " + style.name + " at " + (int)(position.x + position.width / 2) + " " + (int)(position.y + position.height / 2));
            return Clicked(position);
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            if (Clicked(position)) value = leftValue + (Input.click.Value.x - position.x) / position.width * (rightValue - leftValue);
            drawn.Add("slider " + value.ToString("0.00", CultureInfo.InvariantCulture));
            return value;
        }

        static bool Clicked(Rect position)
        {
            if (clickUsed || Input.click == null || !position.Contains(Input.click.Value)) return false;
            return clickUsed = true;
        }
    }
}
