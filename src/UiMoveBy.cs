/*
 * Linear movement actions. UiMoveBy moves a control by an offset scaled by progress. UiMoveTo
 * reuses it, replacing the offset at start with the distance to an end point. Each Update folds
 * movement made elsewhere since the last update into its base point, so several moves on one
 * control add up.
 */
using UnityEngine;

[System.Serializable]
public class UiMoveBy : UiIntervalAction
{
    public UiMoveBy()
    {
        mDeltaPos = Vector2.zero;
        mPrevPos = Vector2.zero;
        mStartPos = Vector2.zero;
    }
	
    public static UiMoveBy Create(float duration , Vector2 deltaPos){
        UiMoveBy MoveBy = new UiMoveBy();
        MoveBy.InitWithDuration(duration , deltaPos );
        return MoveBy;
    }
	
    public static UiMoveBy Create(float duration , float delPosX , float delPosY){
        return Create(duration , new Vector2(delPosX , delPosY));
    }

    public virtual bool InitWithDuration(float duration , Vector2 deltaPos){
        if(base.InitWithDuration(duration)){
            mDeltaPos = deltaPos;
            return true;
        }
        return false;
    }
	
    public override void StartWithTarget(UiControl target){
        base.StartWithTarget(target);
        // Both points start at the current position, so the first Update sees no outside movement.
        mPrevPos = mStartPos = target.GetPos();
    }

    public override UiFiniteTimeAction Reverse(){
        return Create(mDuration , new Vector2(-mDeltaPos.x , -mDeltaPos.y));
    }
	
    public override void Update (float progress){
        if(mTarget != null){
            //偏移
            Vector2  currentPos = mTarget.GetPos();
            // Start (0,0), offset (100,0): progress 0.5 sets (50,0). If other code then moves the
            // control to (50,20), progress 1.0 sets (100,20).
            Vector2 diff = GlobalFunc.Vector2Sub(currentPos , mPrevPos);
            mStartPos = GlobalFunc.Vector2Add(mStartPos , diff);
			
            Vector2 newPos = GlobalFunc.Vector2Add(mStartPos , GlobalFunc.Vector2Multi(mDeltaPos , progress));
            mTarget.SetPos(newPos);
            mPrevPos = newPos;
        }
    }

    protected Vector2 mDeltaPos;
    protected Vector2 mPrevPos;
    protected Vector2 mStartPos;
}
		
[System.Serializable]
public class UiMoveTo : UiMoveBy
{
    public UiMoveTo()
    {
        mEndPos = Vector2.zero;
    }
	
    public static UiMoveTo Create(float duration , Vector2 endPos){
        UiMoveTo MoveTo = new UiMoveTo();
        MoveTo.InitWithDuration(duration , endPos );
        return MoveTo;
    }
	
    public static UiMoveTo Create(float duration , float endPosX , float endPosY){
        return Create(duration , new Vector2(endPosX , endPosY));
    }

    /// <summary>
    /// Only the end point is stored here; base.InitWithDuration(duration) does not set mDeltaPos.
    /// </summary>
    public override bool InitWithDuration(float duration , Vector2 endPos){
        if(base.InitWithDuration(duration)){
            mEndPos = endPos;
            return true;
        }
        return false;
    }
	
    public override void StartWithTarget(UiControl target){
        base.StartWithTarget(target);
        // The offset is measured from the position at start, so a target already at the end point
        // does not move.
        mDeltaPos = GlobalFunc.Vector2Sub(mEndPos , target.GetPos());
    }
    protected Vector2 mEndPos;
}
