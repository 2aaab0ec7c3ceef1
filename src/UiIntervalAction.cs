/// <summary>
/// Adds up frame time, passes Update the fraction of the duration that has elapsed, and is done
/// once the elapsed time reaches the duration.
/// </summary>
[System.Serializable]
public class UiIntervalAction : UiFiniteTimeAction
{
    protected float mElapsed;

    public virtual bool InitWithDuration(float duration)
    {
        mDuration = duration;
        mElapsed = 0f;
        return true;
    }

    public override void StartWithTarget(UiControl target)
    {
        base.StartWithTarget(target);
        mElapsed = 0f;
    }

    public override void Step(float deltaTime)
    {
        mElapsed += deltaTime;
        // A zero duration jumps straight to 1. Otherwise 0.15 s of a 0.3 s duration gives 0.5, and
        // the value is clamped at 1 past the end.
        Update(mDuration == 0f ? 1f : UnityEngine.Mathf.Clamp01(mElapsed / mDuration));
    }

    public override bool IsDone()
    {
        return mElapsed >= mDuration;
    }
}
