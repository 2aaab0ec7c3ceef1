/// <summary>
/// A pair of integer coordinates, with a copy constructor that duplicates both.
/// </summary>
[System.Serializable]
public class UiOffset
{
    public int x;
    public int y;

    public UiOffset(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    public UiOffset(UiOffset other)
    {
        x = other.x;
        y = other.y;
    }
}
