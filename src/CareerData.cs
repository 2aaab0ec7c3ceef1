/// <summary>
/// A career level.
/// </summary>
[System.Serializable]
public class CareerData
{
    public int mLevel;
}
