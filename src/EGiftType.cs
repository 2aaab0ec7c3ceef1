/// <summary>
/// The gift bag offered after a career child is won.
/// </summary>
[System.Serializable]
public enum EGiftType
{
    None = 0,
    CarBag,
    HighCarBag,
    ItemBag,
    RoleBag,
}
