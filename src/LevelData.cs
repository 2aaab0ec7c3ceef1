/// <summary>
/// A race track.
/// </summary>
[System.Serializable]
public class LevelData
{
    public int mMapId;
}
