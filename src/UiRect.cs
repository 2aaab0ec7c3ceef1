/*
 * An integer rect kept as x, y, width and height; the four-int constructor takes edges instead, so
 * (10, 20, 110, 70) gives width 100 and height 50. ToRect converts it to Unity's float Rect.
 */
using UnityEngine;

[System.Serializable]
public class UiRect
{
    public int x;
    public int y;
    public int width;
    public int height;

    public UiRect()
    {
    }

    public UiRect(UiRect other)
    {
        x = other.x;
        y = other.y;
        width = other.width;
        height = other.height;
    }

    public UiRect(int left, int top, int right, int bottom)
    {
        x = left;
        y = top;
        width = right - left;
        height = bottom - top;
    }

    public virtual int GetTop()
    {
        return y;
    }

    public virtual int GetBottom()
    {
        return y + height;
    }

    public virtual int GetRight()
    {
        return x + width;
    }

    public virtual Rect ToRect()
    {
        return new Rect(x, y, width, height);
    }
}
