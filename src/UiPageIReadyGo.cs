/// <summary>
/// A page type that adds nothing to UiPage's behaviour.
/// </summary>
[System.Serializable]
public class UiPageIReadyGo : UiPage
{
}
