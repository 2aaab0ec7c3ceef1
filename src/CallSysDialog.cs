/// <summary>
/// Holds a system dialog's title, OK-button text and body text.
/// </summary>
[System.Serializable]
public class CallSysDialog
{
    public string mTitle;
    public string mOKText;
    public string mText;
}
