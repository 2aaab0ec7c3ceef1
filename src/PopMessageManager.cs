[System.Serializable]
public class PopMessageManager
{
    /// <summary>
    /// Offers the first bag still on offer, in the home gift list's order.
    /// </summary>
    public virtual void PopGiftBag()
    {
        PlayerInfoManager info = PlayerInfoManager.Instance();
        if (info.IsHighCarBag())
            info.ShowCarPage();
        else if (info.IsItemBag())
            info.RemindItemBag();
        else if (info.IsHighCarBag2())
            info.ShowHighCarPage();
        else if (info.IsRoleBag())
            info.ShowGiftRoleBagPage();
    }
}
