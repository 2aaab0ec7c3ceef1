/// <summary>
/// A car of the game.
/// </summary>
[System.Serializable]
public class CraftData
{
    public int mId;
}
