/*
 * Jump actions that move a control in parabolic hops while shifting it by an offset. UiJumpBy uses
 * a fixed offset; UiJumpTo turns a target position into that offset at start. Each Update adds any
 * movement made elsewhere since the last update into its base point, so the jump rides on top of
 * other position changes.
 */
using UnityEngine;

[System.Serializable]
public class UiJumpBy : UiIntervalAction
{
    public UiJumpBy()
    {
        mStartPos = Vector2.zero;
        mPrevPos = Vector2.zero;
        mDelta = Vector2.zero;
        mJumpsNum = 1;
    }
    public static UiJumpBy Create(float duration , Vector2 deltaPos , float height , uint jumps){
        UiJumpBy JumpBy = new UiJumpBy();
        JumpBy.InitWithDuration(duration , deltaPos ,height , jumps);
        return JumpBy;
    }

    public virtual bool InitWithDuration(float duration ,  Vector2 deltaPos , float height , uint jumps){
        if(base.InitWithDuration(duration)){
            mDelta = deltaPos;
            mHeight = height;
            mJumpsNum = jumps;
            return true;
        }
        return false;
    }

    public override void StartWithTarget(UiControl target){
        base.StartWithTarget(target);
        // Both points start at the current position, so the first Update sees no outside movement.
        mPrevPos = mStartPos = target.GetPos();
    }

    public override void Update(float progress){
        if(mTarget != null){
            // frac is the progress within the current hop. With 2 jumps, progress 0.25 gives frac
            // 0.5, and 4·0.5·0.5 = 1 puts the control at full mHeight.
            float frac = progress*mJumpsNum % 1;
            // The parabola is 0 at each hop's start and end and reaches mHeight at its middle.
            float y = mHeight * 4 * frac * (1 - frac);
            y += mDelta.y * progress;
            float x = mDelta.x * progress;
			
            // 偏移值
            Vector2 currentPos = mTarget.GetPos();
            // Movement made by other code since the last update is added to the base, so it is
            // kept rather than overwritten.
            Vector2 diff = GlobalFunc.Vector2Sub(currentPos , mPrevPos);
            mStartPos = GlobalFunc.Vector2Add(diff , mStartPos);
            Vector2 newPos = GlobalFunc.Vector2Add(mStartPos , new Vector2(x , y));
            mTarget.SetPos(newPos);
            mPrevPos = newPos;
        }
    }

    /// <summary>
    /// The reverse keeps the height and hop count and negates the offset.
    /// </summary>
    public override UiFiniteTimeAction Reverse(){
        return Create(GetDuration() , 
            new Vector2(-mDelta.x , -mDelta.y),
            mHeight ,
            mJumpsNum
            );
    }

    protected Vector2 mStartPos;
    protected Vector2 mPrevPos;
    protected Vector2 mDelta;
    protected float mHeight;
    protected uint mJumpsNum;
}

[System.Serializable]
public class UiJumpTo : UiJumpBy
{
    public UiJumpTo()
    {
    }
	
    public static UiJumpTo Create(float duration , Vector2 deltaPos , float height , uint jumps){
        UiJumpTo JumpTo = new UiJumpTo();
        JumpTo.InitWithDuration(duration , deltaPos ,height , jumps);
        return JumpTo;
    }

    public override void StartWithTarget(UiControl target){
        base.StartWithTarget(target);
        // Turns the stored end position into an offset from the start. An end of (100, 0) from a
        // start of (40, 10) gives (60, -10).
        mDelta = new Vector2(mDelta.x - mStartPos.x , 
            mDelta.y - mStartPos.y
            );
    }
}
