/*
 * Component-wise Vector2 helpers to add, subtract and scale by a float; for example, (1,2) scaled
 * by 3 gives (3,6).
 */
using UnityEngine;

[System.Serializable]
public class GlobalFunc
{
    public static Vector2 Vector2Add(Vector2 a, Vector2 b)
    {
        return new Vector2(a.x + b.x, a.y + b.y);
    }

    public static Vector2 Vector2Sub(Vector2 a, Vector2 b)
    {
        return new Vector2(a.x - b.x, a.y - b.y);
    }

    public static Vector2 Vector2Multi(Vector2 a, float f)
    {
        return new Vector2(a.x * f, a.y * f);
    }
}
