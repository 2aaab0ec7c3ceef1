/// <summary>
/// The mission page; it opens as a modal and holds nothing of its own here.
/// </summary>
[System.Serializable]
public class UipTask : UiPage
{
}
