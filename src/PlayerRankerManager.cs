using System.Collections.Generic;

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

    private List<IRanker> mListeners = new List<IRanker>();
    private string mIMSI;

    public virtual void RegisterNotify(IRanker listener)
    {
        if (!mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public virtual void UnRegisterNotify(IRanker listener)
    {
        mListeners.Remove(listener);
    }

    /// <summary>
    /// The platform hands over the SIM's IMSI here.
    /// </summary>
    public virtual void SetIMSI(string imsi)
    {
        mIMSI = imsi;
        foreach (IRanker listener in mListeners.ToArray())
            listener.GetIMSI(imsi);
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
