using UnityEngine;

/// <summary>
/// A BaseXml read from a text asset under Resources.
/// </summary>
[System.Serializable]
public class ConfigXml : BaseXml
{
    public ConfigXml(string path)
    {
        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset)
            ReadText(asset.text);
    }

    public virtual uint GetAttrib_UInt(string attr, uint defaultValue)
    {
        return CGameConvert.StringToUInt(GetAttrib(attr), defaultValue);
    }
}
