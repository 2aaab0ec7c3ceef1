/// <summary>
/// Waits for a set duration without changing its target; its reverse is a new delay of the same
/// length.
/// </summary>
[System.Serializable]
public class UiDelayTime : UiIntervalAction
{
    public static UiDelayTime Create(float duration)
    {
        UiDelayTime action = new UiDelayTime();
        action.InitWithDuration(duration);
        return action;
    }

    public override UiFiniteTimeAction Reverse()
    {
        return Create(mDuration);
    }
}
