/// <summary>
/// A race to start: its match type, career child and track.
/// </summary>
[System.Serializable]
public class ChanllengeData
{
    public int mMatchType;
    public CareerChildData mChildData;
    public LevelData mLevelData;
}
