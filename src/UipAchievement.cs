[System.Serializable]
public class UipAchievement : UiPage
{
    private IPageHideCallback mHideCallback;

    /// <summary>
    /// The callback hears once when the page hides.
    /// </summary>
    public virtual void ShowWithCallback(IPageHideCallback callback)
    {
        mHideCallback = callback;
        Show();
    }

    public override void OnHide()
    {
        IPageHideCallback callback = mHideCallback;
        mHideCallback = null;
        if (callback != null)
            callback.OnPageHidden();
    }
}
