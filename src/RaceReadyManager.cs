/// <summary>
/// Keeps the next race for the ready page.
/// </summary>
[System.Serializable]
public class RaceReadyManager
{
    private ChanllengeData mChanllengeData;

    public virtual void SetChanllengeData(ChanllengeData data)
    {
        mChanllengeData = data;
    }

    public virtual ChanllengeData GetChanllengeData()
    {
        return mChanllengeData;
    }
}
