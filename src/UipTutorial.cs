/// <summary>
/// The tutorial's talk page: its button moves the tutorial on to the next step.
/// </summary>
[System.Serializable]
public class UipTutorial : UiPage
{
    public UiLabel mTalk;
    public UiButton mNextBtn;
    private int mNextStep;

    public override void CreateChild()
    {
        AddControl(mTalk);
        AddControl(mNextBtn);
    }

    public virtual void SetupPage(string text, int nextStep)
    {
        mTalk.SetText(text);
        mNextStep = nextStep;
        ShowModal();
    }

    public override void OnButtonClick(UiButton button, int type)
    {
        if (button == mNextBtn)
        {
            Hide();
            TutorialMaskManager.Instance().GoOnTutorial(mNextStep);
        }
    }
}
