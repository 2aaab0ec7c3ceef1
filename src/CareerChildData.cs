/// <summary>
/// One race of a career level.
/// </summary>
[System.Serializable]
public class CareerChildData
{
    public int mCareerLevel;
    public int mChildId;
    public int mMatchType;
    public int mMapId;
    /// <summary>
    /// CareerManager fills this from the config's giftType attribute, with 0 as the default.
    /// </summary>
    public int mDispatchGiftType;
    /// <summary>
    /// Starts false, and only SetGiftDispatched changes it.
    /// </summary>
    private bool mGiftDispatched;

    public virtual bool IsDispatchedGift()
    {
        return mGiftDispatched;
    }

    public virtual void SetGiftDispatched(bool dispatched)
    {
        mGiftDispatched = dispatched;
    }
}
