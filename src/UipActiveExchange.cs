/// <summary>
/// Puts a given code string in its label, then shows the page.
/// </summary>
[System.Serializable]
public class UipActiveExchange : UiPage
{
    public UiLabel mCode;

    public override void CreateChild()
    {
        AddControl(mCode);
    }

    public virtual void SetupPage(string code)
    {
        mCode.SetText(code);
        Show();
    }
}
