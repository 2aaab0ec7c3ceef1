/// <summary>
/// A button type that adds nothing to UiButton's behaviour.
/// </summary>
[System.Serializable]
public class UiToggleBox : UiButton
{
}
