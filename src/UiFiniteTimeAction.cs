/// <summary>
/// An action that changes a control over a set duration.
/// </summary>
[System.Serializable]
public class UiFiniteTimeAction
{
    protected float mDuration;
    protected UiControl mTarget;

    public virtual float GetDuration()
    {
        return mDuration;
    }

    public virtual void StartWithTarget(UiControl target)
    {
        mTarget = target;
    }

    public virtual void Stop()
    {
    }

    /// <summary>
    /// Applies the action at a progress from 0 (start) to 1 (end).
    /// </summary>
    public virtual void Update(float progress)
    {
    }

    public virtual void Step(float deltaTime)
    {
    }

    public virtual bool IsDone()
    {
        return true;
    }

    public virtual UiFiniteTimeAction Reverse()
    {
        return null;
    }

    public virtual void Main()
    {
    }
}
