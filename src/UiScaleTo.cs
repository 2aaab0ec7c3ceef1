/*
 * Scale actions on a control's pivot scale. UiScaleTo reads the scale at start and moves linearly
 * to an absolute end scale. UiScaleBy reuses it but treats the stored values as factors, so its
 * change is the start scale times the factor minus the start scale.
 */
using UnityEngine;

[System.Serializable]
public class UiScaleTo : UiIntervalAction
{
    public UiScaleTo()
    {
        mScaleX = 1.0f;
        mScaleY = 1.0f;
        mStartScaleX = 1.0f;
        mStartScaleY = 1.0f;
        mEndScaleX = 1.0f;
        mEndScaleY = 1.0f;
    }
    public static UiScaleTo Create(float duration , float s){
        UiScaleTo scaleTo = new UiScaleTo();
        scaleTo.InitWithDuration(duration , s);
        return scaleTo;
    }
    public static UiScaleTo Create(float duration , float sx , float sy){
        UiScaleTo scaleTo = new UiScaleTo();
        scaleTo.InitWithDuration(duration , sx , sy);
        return scaleTo;
    }
	
    public virtual bool InitWithDuration(float duration , float s){
        return InitWithDuration(duration , s , s);
    }
	
    public virtual bool InitWithDuration(float duration , float sx , float sy){
        if(base.InitWithDuration(duration)){
            mEndScaleX = sx;
            mEndScaleY = sy;
            return true;
        }
        return false;
    }
	
    public override void StartWithTarget(UiControl target){
        // A null target returns before the base or the start scale is touched.
        if(target == null){
            return ;
        }
        base.StartWithTarget(target);
        
        Vector2 temp = target.GetPivotScale();
        mStartScaleX = temp.x;
        mStartScaleY = temp.y;
        // A start of 2 and an end of 0.5 give a delta of -1.5, so progress 0.5 gives a scale of
        // 1.25.
        mDeltaX = mEndScaleX - mStartScaleX;
        mDeltaY = mEndScaleY - mStartScaleY;
    }
	
    public override void Update (float progress){
        if (mTarget!=null){
            // Both axes are set together from their own start and delta.
            mTarget.SetPivotScale(mStartScaleX + mDeltaX * progress , mStartScaleY + mDeltaY * progress);
        }
    }
	
    protected float mScaleX;
    protected float mScaleY;
	
    protected float mStartScaleX;
    protected float mStartScaleY;
	
    protected float mEndScaleX;
    protected float mEndScaleY;
	
    protected float mDeltaX;
    protected float mDeltaY;
}

[System.Serializable]
public class UiScaleBy : UiScaleTo
{
    public UiScaleBy()
    {
    }
	
    public static UiScaleBy Create(float duration , float s){
        UiScaleBy ScaleBy = new UiScaleBy();
        ScaleBy.InitWithDuration(duration , s);
        return ScaleBy;
    }
	
    public static UiScaleBy Create(float duration , float sx , float sy){
        UiScaleBy ScaleBy = new UiScaleBy();
        ScaleBy.InitWithDuration(duration , sx , sy);
        return ScaleBy;
    }

    public override void StartWithTarget(UiControl target){
        base.StartWithTarget(target);
        // Replaces the delta set by the base: a start of 2 and a factor of 3 give a delta of 4, so
        // the scale ends at 6.
        mDeltaX = mStartScaleX * mEndScaleX - mStartScaleX;
        mDeltaY = mStartScaleY * mEndScaleY - mStartScaleY;
    }

    public override UiFiniteTimeAction Reverse(){
        // The reverse uses reciprocal factors, so a factor of 2 reverses to 0.5.
        return Create(mDuration , 1/mEndScaleX , 1/mEndScaleY);
    }
}
