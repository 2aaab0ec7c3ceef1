using UnityEngine;

[System.Serializable]
public class CharacterManager
{
    static private CharacterManager mInstance;
    static public CharacterManager Instance()
    {
        if (mInstance == null)
            mInstance = new CharacterManager();
        return mInstance;
    }

    /// <summary>
    /// The saved current character, or null when there is none.
    /// </summary>
    public virtual Character GetCurCharacter()
    {
        if (!PlayerPrefs.HasKey("CurCharacter"))
            return null;
        return new Character((uint)PlayerPrefs.GetInt("CurCharacter"));
    }
}
