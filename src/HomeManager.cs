using UnityEngine;

[System.Serializable]
public class HomeManager
{
    static private HomeManager mInstance;
    static public HomeManager Instance()
    {
        if (mInstance == null)
            mInstance = new HomeManager();
        return mInstance;
    }

    /// <summary>
    /// The raid tip shows until the raid page is visited.
    /// </summary>
    public virtual bool IsShowRaidTip()
    {
        return PlayerPrefs.GetInt("ShowRaidTip", 1) == 1;
    }

    public virtual void SetShowRaidTip(bool show)
    {
        PlayerPrefs.SetInt("ShowRaidTip", show ? 1 : 0);
    }
}
