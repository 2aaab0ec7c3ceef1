/// <summary>
/// A page the home page opens; it holds nothing of its own here.
/// </summary>
[System.Serializable]
public class UipStory : UiPage
{
}
