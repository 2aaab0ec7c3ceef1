/*
 * Tracks finished, accepted and already-shown achievement ids in lists held by one shared
 * instance, and notifies registered listeners when an id finishes or its reward is accepted. An id
 * must be finished before it can be accepted, and repeats of either call are ignored. PopAchivUI
 * marks every finished id as shown and opens the achievement page, so CheckIFPopAchivUI stays
 * false until a new id finishes.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AchievementManager
{
    static private AchievementManager mInstance;
    static public AchievementManager Instance()
    {
        if (mInstance == null)
            mInstance = new AchievementManager();
        return mInstance;
    }

    private List<IAchievement> mListeners = new List<IAchievement>();
    private List<uint> mFinished = new List<uint>();
    private List<uint> mAccepted = new List<uint>();
    private List<uint> mPopped = new List<uint>();

    public virtual void RegisterNotify(IAchievement listener)
    {
        if (!mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public virtual void UnRegisterNotify(IAchievement listener)
    {
        mListeners.Remove(listener);
    }

    /// <summary>
    /// Finished achievements whose reward is not yet accepted.
    /// </summary>
    public virtual uint GetCanAcceptCnt()
    {
        // Example: ids 1, 2 and 3 finished with only 2 accepted gives 2.
        return (uint)mFinished.FindAll(id => !mAccepted.Contains(id)).Count;
    }

    public virtual bool IsAchivSysDisable()
    {
        return PlayerPrefs.GetInt("AchivSysDisable", 0) == 1;
    }

    public virtual bool CheckIFPopAchivUI()
    {
        return mFinished.Exists(id => !mPopped.Contains(id));
    }

    public virtual void PopAchivUI()
    {
        mPopped = new List<uint>(mFinished);
        Singleton<UiManager>.Instance().GetUiPage(typeof(UipAchievement)).Show();
    }

    public virtual void FinishAchievement(uint id)
    {
        if (mFinished.Contains(id))
            return;
        mFinished.Add(id);
        // Iterates a copy, so a listener can unregister while it is being notified.
        foreach (IAchievement listener in mListeners.ToArray())
            listener.OnAchieveFinished(id);
    }

    public virtual void AcceptAchievement(uint id)
    {
        if (!mFinished.Contains(id) || mAccepted.Contains(id))
            return;
        mAccepted.Add(id);
        foreach (IAchievement listener in mListeners.ToArray())
            listener.OnAchieveAccepted(id);
    }
}
