/*
 * Wraps an inner interval action of the same duration. Start and stop pass through to the inner
 * action, and each Update gives it an eased progress in place of the raw one.
 */
using UnityEngine;

/// <summary>
/// Runs an inner action along the elastic-out curve: it overshoots and settles on the end.
/// </summary>
[System.Serializable]
public class UiEaseElasticOut : UiIntervalAction
{
    protected UiIntervalAction mInner;
    protected float mPeriod;

    public static UiEaseElasticOut Create(UiIntervalAction inner, float period)
    {
        UiEaseElasticOut action = new UiEaseElasticOut();
        action.InitWithDuration(inner.GetDuration());
        action.mInner = inner;
        action.mPeriod = period;
        return action;
    }

    public override void StartWithTarget(UiControl target)
    {
        base.StartWithTarget(target);
        mInner.StartWithTarget(target);
    }

    public override void Stop()
    {
        mInner.Stop();
        base.Stop();
    }

    public override void Update(float progress)
    {
        float eased = progress;
        // Progress 0 and 1 pass through unchanged, so the inner action starts and ends exactly on
        // its values. The quarter-period shift starts the sine at -1, so the curve begins at 0.
        if (progress != 0f && progress != 1f)
        {
            float s = mPeriod / 4f;
            eased = Mathf.Pow(2f, -10f * progress) * Mathf.Sin((progress - s) * Mathf.PI * 2f / mPeriod) + 1f;
        }
        mInner.Update(eased);
    }
}
