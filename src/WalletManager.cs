/*
 * A lazily created single instance that stores the double-reward purchase in PlayerPrefs under
 * "DoubleReward" and reports each order's outcome to PrivilegeManager.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class WalletManager
{
    static private WalletManager mInstance;
    static public WalletManager Instance()
    {
        if (mInstance == null)
            mInstance = new WalletManager();
        return mInstance;
    }

    public const int PRODUCT_DOUBLE_REWARD = 20006;

    private List<IWallet> mListeners = new List<IWallet>();

    public virtual void UnRegisterNotify(IWallet listener)
    {
        mListeners.Remove(listener);
    }

    public virtual bool CanDoubleReward()
    {
        // No stored value, or any value other than 1, means the privilege is not owned.
        return PlayerPrefs.GetInt("DoubleReward", 0) == 1;
    }

    /// <summary>
    /// Orders the double-reward privilege with the confirmation step.
    /// </summary>
    public virtual void OrderDoubleReward()
    {
        bool paid = PurchaseManager.Instance().Order(PRODUCT_DOUBLE_REWARD, true);
        // The flag is only ever set to 1, never cleared here, and PrivilegeManager hears both paid
        // and unpaid results.
        if (paid)
            PlayerPrefs.SetInt("DoubleReward", 1);
        PrivilegeManager.Instance().NotifyDoubleReward(paid);
    }
}
