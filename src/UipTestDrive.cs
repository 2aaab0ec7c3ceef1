/// <summary>
/// Offers a test drive of a better car; its button accepts it.
/// </summary>
[System.Serializable]
public class UipTestDrive : UiPage
{
    public UiButton mBtnAccept;
    public override void CreateChild()
    {
        AddControl(mBtnAccept);
    }

    public virtual void ShowTestDrive(CareerChildData child)
    {
        Show();
    }

    public override void OnButtonClick(UiButton button, int type)
    {
        if (button == mBtnAccept)
        {
            Hide();
            TestDriveManager.Instance().AcceptTestDrive();
        }
    }
}
