using UnityEngine;

[System.Serializable]
public class CheatManager
{
    static private CheatManager mInstance;
    static public CheatManager Instance()
    {
        if (mInstance == null)
            mInstance = new CheatManager();
        return mInstance;
    }

    /// <summary>
    /// Whether the product is ordered without the confirmation step; off by default.
    /// </summary>
    public virtual bool IsNoConfirm(int productId)
    {
        return PlayerPrefs.GetInt("NoConfirm_" + productId, 0) == 1;
    }
}
