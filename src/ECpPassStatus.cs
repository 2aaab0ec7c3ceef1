/// <summary>
/// Serializable enum of three pass states; NoPass is zero, the default.
/// </summary>
[System.Serializable]
public enum ECpPassStatus
{
    NoPass = 0,
    PositivePass = 1,
    NegativePass = 2,
}
