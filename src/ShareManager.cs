/*
 * Shares a fixed message through WeChatShare. Only when that succeeds does it store today's date
 * under "ShareDay" in PlayerPrefs and tell each IShareWX listener. isShareToday compares the
 * stored date with the local date, so it turns false on the next day.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ShareManager
{
    static private ShareManager mInstance;
    static public ShareManager Instance()
    {
        if (mInstance == null)
            mInstance = new ShareManager();
        return mInstance;
    }

    private List<IShareWX> mListeners = new List<IShareWX>();

    public virtual void RegisterNotify(IShareWX listener)
    {
        if (!mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public virtual void UnRegisterNotify(IShareWX listener)
    {
        mListeners.Remove(listener);
    }

    public virtual void ShareToWX()
    {
        if (!WeChatShare.Share("I just raced a great race!"))
            return;
        PlayerPrefs.SetString("ShareDay", Today());
        foreach (IShareWX listener in mListeners.ToArray())
            listener.OnFinishShare();
    }

    public virtual bool isShareToday()
    {
        return PlayerPrefs.GetString("ShareDay") == Today();
    }

    /// <summary>
    /// Formats the local date as year-month-day, so two calls on the same day give equal strings.
    /// </summary>
    private static string Today()
    {
        return System.DateTime.Today.ToString("yyyy-MM-dd");
    }
}
