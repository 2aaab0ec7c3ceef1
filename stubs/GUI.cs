// Stand-in for the Unity engine's immediate-mode GUI: a plain renderer that records each draw
// (absolute rect, texture name or text) in GUI.drawn for the host to read, with groups that shift
// both the drawing origin and Event.current.mousePosition.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum EventType
    {
        MouseDown,
        MouseUp,
        MouseDrag,
        KeyDown,
        KeyUp,
        Repaint,
        Layout,
        Used,
        Ignore,
    }

    public enum ScaleMode
    {
        StretchToFill,
        ScaleAndCrop,
        ScaleToFit,
    }

    public class Event
    {
        public static Event current = new Event();

        public EventType type = EventType.Repaint;
        public Vector2 mousePosition;
    }

    public static class GUI
    {
        public static Color color = new Color(1f, 1f, 1f, 1f);
        // What was drawn since the host last cleared it, one line a draw.
        public static List<string> drawn = new List<string>();

        private static List<Vector2> sGroups = new List<Vector2>();
        private static Vector2 sOrigin;

        public static void BeginGroup(Rect position)
        {
            sGroups.Add(new Vector2(position.x, position.y));
            sOrigin = new Vector2(sOrigin.x + position.x, sOrigin.y + position.y);
            Event.current.mousePosition = new Vector2(Event.current.mousePosition.x - position.x, Event.current.mousePosition.y - position.y);
        }

        public static void EndGroup()
        {
            Vector2 shift = sGroups[sGroups.Count - 1];
            sGroups.RemoveAt(sGroups.Count - 1);
            sOrigin = new Vector2(sOrigin.x - shift.x, sOrigin.y - shift.y);
            Event.current.mousePosition = new Vector2(Event.current.mousePosition.x + shift.x, Event.current.mousePosition.y + shift.y);
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            BeginGroup(new Rect(position.x - scrollPosition.x, position.y - scrollPosition.y, viewRect.width, viewRect.height));
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            EndGroup();
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            DrawTexture(position, image, ScaleMode.StretchToFill);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            if (image)
            {
                Record("texture " + image.name, position);
            }
        }

        public static void Label(Rect position, string text)
        {
            Record("label \"" + text + "\"", position);
        }

        private static void Record(string what, Rect position)
        {
            drawn.Add(what + " at (" + (sOrigin.x + position.x) + ", " + (sOrigin.y + position.y) + ") size "
                + position.width + "x" + position.height + " alpha " + color.a);
        }
    }
}
