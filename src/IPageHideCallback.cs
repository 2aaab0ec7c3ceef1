/// <summary>
/// Receives a call once a page has been hidden.
/// </summary>
public interface IPageHideCallback
{
    void OnPageHidden();
}
