/// <summary>
/// Knows the SIM's IMSI once the platform hands it over.
/// </summary>
[System.Serializable]
public class PlayerRankerManager
{
    static private PlayerRankerManager mInstance;
    static public PlayerRankerManager Instance()
    {
        if (mInstance == null)
            mInstance = new PlayerRankerManager();
        return mInstance;
    }

    private string mIMSI;

    public virtual void SetIMSI(string imsi)
    {
        mIMSI = imsi;
    }

    public virtual bool IsGetCode()
    {
        return !string.IsNullOrEmpty(mIMSI);
    }

    /// <summary>
    /// Whether the SIM is China Telecom's.
    /// </summary>
    public virtual bool IsTel()
    {
        return IsGetCode() && (mIMSI.StartsWith("46003") || mIMSI.StartsWith("46005") || mIMSI.StartsWith("46011"));
    }
}
