/// <summary>
/// Names game sound effects; only the home welcome sound exists.
/// </summary>
[System.Serializable]
public enum ESndGameSound
{
    Home_Welcome,
}
