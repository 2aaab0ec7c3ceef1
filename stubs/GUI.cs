// Stand-in for the Unity engine's immediate-mode GUI: a plain renderer that records each draw
// (absolute rect through GUI.matrix, texture name or text) in GUI.drawn for the host to read, with
// groups that shift both the drawing origin and Event.current.mousePosition.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// This stub has only these nine members, while Unity's EventType also has others such as
    /// MouseMove and ScrollWheel, so the numeric values differ from Unity's.
    /// </summary>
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
        public static Matrix4x4 matrix = Matrix4x4.identity;
        // What was drawn since the host last cleared it, one line a draw.
        public static List<string> drawn = new List<string>();

        // Each open group's saved origin and mouse position.
        private static List<Vector2[]> sGroups = new List<Vector2[]>();
        private static Vector2 sOrigin;

        /// <summary>
        /// Shifts the origin and mouse position but clips nothing, unlike Unity, whose groups clip
        /// their contents to the group rect.
        /// </summary>
        public static void BeginGroup(Rect position)
        {
            sGroups.Add(new Vector2[] { sOrigin, Event.current.mousePosition });
            sOrigin = new Vector2(sOrigin.x + position.x, sOrigin.y + position.y);
            Event.current.mousePosition = new Vector2(Event.current.mousePosition.x - position.x, Event.current.mousePosition.y - position.y);
        }

        public static void EndGroup()
        {
            Vector2[] saved = sGroups[sGroups.Count - 1];
            sGroups.RemoveAt(sGroups.Count - 1);
            sOrigin = saved[0];
            Event.current.mousePosition = saved[1];
        }

        /// <summary>
        /// Returns scrollPosition unchanged and draws no scroll bars, unlike Unity, whose scroll
        /// view draws bars and returns the position the user scrolled to.
        /// </summary>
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

        /// <summary>
        /// The scaleMode argument is ignored and the texture is recorded over the whole rect,
        /// whereas Unity's ScaleToFit and ScaleAndCrop keep the texture's aspect ratio.
        /// </summary>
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

        // The matrix about a pivot given in the current group: pivot + linear * (point - pivot).
        internal static Matrix4x4 AroundPivot(Matrix4x4 linear, Vector2 pivotPoint)
        {
            Vector2 pivot = new Vector2(sOrigin.x + pivotPoint.x, sOrigin.y + pivotPoint.y);
            linear.m03 = pivot.x - (linear.m00 * pivot.x + linear.m01 * pivot.y);
            linear.m13 = pivot.y - (linear.m10 * pivot.x + linear.m11 * pivot.y);
            return linear;
        }

        // A transformed draw is recorded at its scaled size about its transformed centre, with its
        // angle when it is rotated.
        private static void Record(string what, Rect position)
        {
            float x = sOrigin.x + position.x;
            float y = sOrigin.y + position.y;
            float width = position.width;
            float height = position.height;
            string rotate = string.Empty;
            if (!matrix.isIdentity)
            {
                Vector3 centre = matrix.MultiplyPoint(new Vector3(x + width / 2f, y + height / 2f, 0f));
                width *= (float)Math.Sqrt((double)matrix.m00 * matrix.m00 + (double)matrix.m10 * matrix.m10);
                height *= (float)Math.Sqrt((double)matrix.m01 * matrix.m01 + (double)matrix.m11 * matrix.m11);
                x = centre.x - width / 2f;
                y = centre.y - height / 2f;
                float angle = (float)(Math.Atan2(matrix.m10, matrix.m00) * 180.0 / Math.PI);
                if (angle != 0f)
                {
                    rotate = " rotate " + angle;
                }
            }
            drawn.Add(what + " at (" + x + ", " + y + ") size " + width + "x" + height + " alpha " + color.a + rotate);
        }
    }

    public static class GUIUtility
    {
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
        {
            Matrix4x4 linear = Matrix4x4.identity;
            linear.m00 = scale.x;
            linear.m11 = scale.y;
            GUI.matrix = GUI.AroundPivot(linear, pivotPoint) * GUI.matrix;
        }

        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            double radians = angle * Math.PI / 180.0;
            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);
            Matrix4x4 linear = Matrix4x4.identity;
            linear.m00 = cos;
            linear.m01 = -sin;
            linear.m10 = sin;
            linear.m11 = cos;
            GUI.matrix = GUI.AroundPivot(linear, pivotPoint) * GUI.matrix;
        }
    }
}
