/*
 * Holds a serializable list of path and texture pairs on a Unity component, and GetTextures
 * returns that same list object, so changes made by callers show up here.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TextureLoaderInfo
{
    public string mPath;
    public Texture2D mTexture;

    public TextureLoaderInfo()
    {
        // The path starts empty rather than null; the texture stays null until assigned.
        mPath = string.Empty;
    }
}

// 纹理 
// Texture
[System.Serializable]
public class TexturePreLoader  : MonoBehaviour
{
    public List<TextureLoaderInfo> mTextureArray;

    public TexturePreLoader()
    {
        mTextureArray = new List<TextureLoaderInfo>();
    }

    // < Function: 获取申请的纹理队列 >
    // < Function: GetTextures >
    // < Return: 纹理队列 >
    // < Return: the texture queue >
    public virtual List<TextureLoaderInfo> GetTextures()
    {
        return mTextureArray;
    }
    
    public virtual void Main() { }
}
