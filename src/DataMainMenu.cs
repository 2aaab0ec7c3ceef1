using System;

/// <summary>
/// The page the main menu opens with: the home page unless a race result asks for another, once.
/// </summary>
[Serializable]
public class DataMainMenu
{
    private Type mOpenPage = typeof(UipHome);

    public virtual void SetOpenPage(Type page)
    {
        mOpenPage = page;
    }

    public virtual Type TakeOpenPage()
    {
        Type page = mOpenPage;
        mOpenPage = typeof(UipHome);
        return page;
    }
}
