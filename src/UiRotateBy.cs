/*
 * Turns a control's pivot by an angle relative to its angle at start. X and Y angles are stored,
 * but Update applies only the X angle to the pivot rotation.
 */
using UnityEngine;

[System.Serializable]
public class UiRotateBy : UiIntervalAction
{
    public UiRotateBy()
    {
    }
	
    public static UiRotateBy Create(float d , float deltaAngle){
        UiRotateBy action = new UiRotateBy();
        action.InitWithDuration(d , deltaAngle);
        return action;
    }
	
    public static UiRotateBy Create(float d , float deltaAngleX , float deltaAngleY){
        UiRotateBy action = new UiRotateBy();
        action.InitWithDuration(d , deltaAngleX , deltaAngleY);
        return action;
    }

    public virtual bool InitWithDuration(float d , float deltaAngleX , float deltaAngleY){
        if(base.InitWithDuration(d)){
            mAngleX = deltaAngleX;
            mAngleY = deltaAngleY;
            return true;
        }
        return false;
    }
	
    public virtual bool InitWithDuration(float d, float deltaAngle) {
        return InitWithDuration(d, deltaAngle , deltaAngle);
    }

    public override void StartWithTarget(UiControl target){
        base.StartWithTarget(target);
        // Both start angles are read from the same pivot rotation.
        mStartAngleX = target.GetPivotRotate();
        mStartAngleY = target.GetPivotRotate();
    }
	
    public override void Update (float progress){
        if (mTarget!=null){
            // A start of 30, an angle of 90 and progress 0.5 give 75.
            mTarget.SetPivotRotate(mStartAngleX + mAngleX * progress);
        }
    }

    public override UiFiniteTimeAction Reverse(){
        // The reverse turns by the negated angles over the same duration.
        return Create(mDuration , -mAngleX , -mAngleY);
    }
    protected float mAngleX;
    protected float mStartAngleX;
	
    protected float mAngleY;
    protected float mStartAngleY;
}
