/// <summary>
/// A UiLabel with no behaviour of its own; it draws just like its base.
/// </summary>
[System.Serializable]
public class UiAnimLabel : UiLabel
{
}
