/// <summary>
/// Names how the current match was started, or None.
/// </summary>
[System.Serializable]
public enum EGameCtrlMode
{
    None,
    Career,
    Quick,
    Tutorial,
}
