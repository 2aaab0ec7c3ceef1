/// <summary>
/// Sets the target's alpha to the progress, from transparent at 0 to opaque at 1; with no target it
/// does nothing.
/// </summary>
[System.Serializable]
public class UiFadeIn : UiIntervalAction
{
    public static UiFadeIn Create(float duration)
    {
        UiFadeIn action = new UiFadeIn();
        action.InitWithDuration(duration);
        return action;
    }

    public override void Update(float progress)
    {
        if (mTarget != null)
            mTarget.SetAlpha(progress);
    }
}
