/*
 * Places an order through Billing.Order, tells each registered IPurchase listener the result, and
 * returns that result. A success passes the product id; a failure passes nothing. ShowPrivilege
 * hands the double-reward order to the WalletManager singleton.
 */
using System.Collections.Generic;

/// <summary>
/// Orders products through the carriers' billing and tells its listeners the outcome.
/// </summary>
[System.Serializable]
public class PurchaseManager
{
    static private PurchaseManager mInstance;
    static public PurchaseManager Instance()
    {
        if (mInstance == null)
            mInstance = new PurchaseManager();
        return mInstance;
    }

    private List<IPurchase> mListeners = new List<IPurchase>();

    public virtual void RegisterNotify(IPurchase listener)
    {
        if (!mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public virtual void UnRegisterNotify(IPurchase listener)
    {
        mListeners.Remove(listener);
    }

    /// <summary>
    /// Returns whether the product was paid.
    /// </summary>
    public virtual bool Order(int productId, bool confirm)
    {
        bool paid = Billing.Order(productId, confirm);
        // A copy of the list is walked so listeners may unregister inside their callbacks; with no
        // listeners the result is still returned.
        foreach (IPurchase listener in mListeners.ToArray())
        {
            if (paid)
                listener.onPurchaseSuccessed(productId);
            else
                listener.onPurchaseFailed();
        }
        return paid;
    }

    public virtual void ShowPrivilege()
    {
        WalletManager.Instance().OrderDoubleReward();
    }
}
