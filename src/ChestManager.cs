/*
 * Keeps one shared list of chest listeners and opens the chest page through the UI manager.
 * PopChest opens it only when the saved chest count is above zero; RefreshChest, which
 * PlayerInfoManager.ChestAddition calls after changing the count, notifies every listener.
 */
using System.Collections.Generic;

[System.Serializable]
public class ChestManager
{
    static private ChestManager mInstance;
    static public ChestManager Instance()
    {
        if (mInstance == null)
            mInstance = new ChestManager();
        return mInstance;
    }

    private List<IChest> mListeners = new List<IChest>();

    public virtual void RegisterNotify(IChest listener)
    {
        if (!mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public virtual void UnRegisterNotify(IChest listener)
    {
        mListeners.Remove(listener);
    }

    public virtual void ShowChestPage()
    {
        Singleton<UiManager>.Instance().GetUiPage(typeof(UipChest)).Show();
    }

    /// <summary>
    /// Shows the chest page when the player has chests.
    /// </summary>
    public virtual void PopChest()
    {
        if (PlayerInfoManager.Instance().GetChestCount() > 0)
            ShowChestPage();
    }

    public virtual void RefreshChest()
    {
        // Iterates a copy, so a listener can unregister during its call.
        foreach (IChest listener in mListeners.ToArray())
            listener.OnRefreshChest();
    }
}
