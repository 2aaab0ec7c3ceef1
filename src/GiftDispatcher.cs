/// <summary>
/// Offers a won race's gift bag, then runs the action that waited for it.
/// </summary>
[System.Serializable]
public class GiftDispatcher
{
    static private GiftDispatcher mInstance;
    static public GiftDispatcher Instance()
    {
        if (mInstance == null)
            mInstance = new GiftDispatcher();
        return mInstance;
    }

    public System.Action mCallFunc;

    public virtual void DispatchGiftByType(EGiftType type, UiPage page)
    {
        PlayerInfoManager info = PlayerInfoManager.Instance();
        if (type == EGiftType.CarBag)
            info.ShowCarPage();
        else if (type == EGiftType.HighCarBag)
            info.ShowHighCarPage();
        else if (type == EGiftType.ItemBag)
            info.RemindItemBag();
        else if (type == EGiftType.RoleBag)
            info.ShowGiftRoleBagPage();
        else
            EndDispatchGift();
    }

    /// <summary>
    /// Runs the waiting action once.
    /// </summary>
    public virtual void EndDispatchGift()
    {
        System.Action call = mCallFunc;
        mCallFunc = null;
        if (call != null)
            call();
    }
}
