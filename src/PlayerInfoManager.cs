/*
 * Reads and writes the player's state in PlayerPrefs through one shared instance: the first-game
 * flag, the chest count, and which gift bags are still on offer. A bag stays on offer until its
 * BagBought_ key is set, which OrderBag does only when PurchaseManager reports success. The four
 * bag page methods each order their bag with confirmation. Changing the chest count saves it,
 * tells property listeners with type 5, then refreshes the chest listeners.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's state from the saved game: first game, chests and the gift bags still on offer.
/// </summary>
[System.Serializable]
public class PlayerInfoManager
{
    static private PlayerInfoManager mInstance;
    static public PlayerInfoManager Instance()
    {
        if (mInstance == null)
            mInstance = new PlayerInfoManager();
        return mInstance;
    }

    public const int PRODUCT_ITEM_BAG = 20002;
    public const int PRODUCT_CAR_BAG = 20003;
    public const int PRODUCT_HIGH_CAR_BAG = 20004;
    public const int PRODUCT_ROLE_BAG = 20005;

    private List<IPropertyUpdate> mListeners = new List<IPropertyUpdate>();

    public virtual void RegisterNotify(IPropertyUpdate listener)
    {
        if (!mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public virtual void UnRegisterNotify(IPropertyUpdate listener)
    {
        mListeners.Remove(listener);
    }

    /// <summary>
    /// A new player is in the first game.
    /// </summary>
    public virtual bool GetIsFirstInGame()
    {
        return PlayerPrefs.GetInt("FirstInGame", 1) == 1;
    }

    public virtual uint GetChestCount()
    {
        return (uint)PlayerPrefs.GetInt("ChestCount", 0);
    }

    public virtual void ChestAddition(int count)
    {
        // A negative count removes chests: 3 saved plus -1 stores 2 and reports 2.
        int total = (int)GetChestCount() + count;
        PlayerPrefs.SetInt("ChestCount", total);
        // Listeners are called on a copy, so they can unregister during the call.
        foreach (IPropertyUpdate listener in mListeners.ToArray())
            listener.OnChangeProperty(5, total);
        // Runs after the property listeners, when the new count is already saved.
        ChestManager.Instance().RefreshChest();
    }

    public virtual bool IsSpringBag()
    {
        // Checked under the key BagBought_Spring rather than a product id.
        return IsOnOffer("Spring");
    }

    public virtual bool IsHighCarBag()
    {
        // Checks the key of PRODUCT_CAR_BAG, the product ShowCarPage orders.
        return IsOnOffer(PRODUCT_CAR_BAG.ToString());
    }

    public virtual bool IsItemBag()
    {
        return IsOnOffer(PRODUCT_ITEM_BAG.ToString());
    }

    public virtual bool IsHighCarBag2()
    {
        // Checks the key of PRODUCT_HIGH_CAR_BAG, the product ShowHighCarPage orders.
        return IsOnOffer(PRODUCT_HIGH_CAR_BAG.ToString());
    }

    public virtual bool IsRoleBag()
    {
        return IsOnOffer(PRODUCT_ROLE_BAG.ToString());
    }

    public virtual void OrderCarBag(bool confirm)
    {
        OrderBag(PRODUCT_CAR_BAG, confirm);
    }

    public virtual void OrderHighCarBag(bool confirm)
    {
        OrderBag(PRODUCT_HIGH_CAR_BAG, confirm);
    }

    public virtual void OrderItemBag(bool confirm)
    {
        OrderBag(PRODUCT_ITEM_BAG, confirm);
    }

    public virtual void OrderRoleBag(bool confirm)
    {
        OrderBag(PRODUCT_ROLE_BAG, confirm);
    }

    public virtual void ShowCarPage()
    {
        OrderCarBag(true);
    }

    public virtual void ShowHighCarPage()
    {
        OrderHighCarBag(true);
    }

    public virtual void ShowGiftRoleBagPage()
    {
        OrderRoleBag(true);
    }

    public virtual void RemindItemBag()
    {
        OrderItemBag(true);
    }

    /// <summary>
    /// The spring bag is sold in the garage, which opens from home as its garage button opens it.
    /// </summary>
    public virtual void ShowSBInGarage()
    {
        ((UipHome)Singleton<UiManager>.Instance().GetUiPage(typeof(UipHome))).ShowGarage("SpringBag");
    }

    public virtual void SetSelectedFeet(int careerLevel)
    {
        PlayerPrefs.SetInt("SelectedFeet", careerLevel);
    }

    private bool IsOnOffer(string bag)
    {
        // A missing key reads 0, so every bag starts on offer; setting BagBought_20003 to 1 takes
        // the car bag off.
        return PlayerPrefs.GetInt("BagBought_" + bag, 0) == 0;
    }

    private void OrderBag(int productId, bool confirm)
    {
        // When Order returns false the key stays unset, so the bag remains on offer.
        if (PurchaseManager.Instance().Order(productId, confirm))
            PlayerPrefs.SetInt("BagBought_" + productId, 1);
    }
}
