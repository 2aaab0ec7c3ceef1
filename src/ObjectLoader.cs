/*
 * Loads a Texture2D from Resources, giving null when the asset is missing or is not a texture.
 */
using UnityEngine;

[System.Serializable]
public class ObjectLoader
{
    public static Texture2D LoadTexture2D(string path)
    {
        return Resources.Load(path) as Texture2D;
    }
}
