/// <summary>
/// An integer width and height; the copy constructor copies both values, so later changes to one
/// object leave the other alone.
/// </summary>
[System.Serializable]
public class UiSize
{
    public int width;
    public int height;

    public UiSize(int width, int height)
    {
        this.width = width;
        this.height = height;
    }

    public UiSize(UiSize other)
    {
        width = other.width;
        height = other.height;
    }

    public virtual int GetWidth()
    {
        return width;
    }

    public virtual int GetHeight()
    {
        return height;
    }
}
