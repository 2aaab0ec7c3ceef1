/// <summary>
/// Wraps a character id, read back through GetCharacterID.
/// </summary>
[System.Serializable]
public class Character
{
    private uint mId;

    public Character(uint id)
    {
        mId = id;
    }

    public virtual uint GetCharacterID()
    {
        return mId;
    }
}
