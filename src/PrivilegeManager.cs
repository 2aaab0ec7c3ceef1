/*
 * Keeps one lazily created PrivilegeManager with a set of IDoubleReward listeners, and tells each
 * of them whether a double reward was paid. A listener that is already registered is not added
 * twice.
 */
using System.Collections.Generic;

[System.Serializable]
public class PrivilegeManager
{
    static private PrivilegeManager mInstance;
    static public PrivilegeManager Instance()
    {
        if (mInstance == null)
            mInstance = new PrivilegeManager();
        return mInstance;
    }

    private List<IDoubleReward> mListeners = new List<IDoubleReward>();

    public virtual void RegisterNotify(IDoubleReward listener)
    {
        if (!mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public virtual void UnRegisterNotify(IDoubleReward listener)
    {
        mListeners.Remove(listener);
    }

    public virtual void NotifyDoubleReward(bool paid)
    {
        // The loop runs over a copy, so a listener may register or unregister inside its callback.
        foreach (IDoubleReward listener in mListeners.ToArray())
            listener.OnPurchaseDoubleReward(paid);
    }
}
