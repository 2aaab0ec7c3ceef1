/*
 * Turns a control's pivot to an absolute angle, taking the shorter way round in the usual case. At
 * start, the current angle is reduced into (-360, 360), and the difference to the target is
 * shifted by 360 once when it goes past 180 in either direction. Update moves from the reduced
 * start by that difference. Y values are computed the same way, but Update uses only X.
 */
using UnityEngine;

[System.Serializable]
public class UiRotateTo : UiIntervalAction
{
    public UiRotateTo()
    {
    }
	
    public static UiRotateTo Create(float d , float deltaAngle){
        UiRotateTo action = new UiRotateTo();
        action.InitWithDuration(d , deltaAngle);
        return action;
    }
	
    /// <summary>
    /// 绕X,Y轴旋转。
    /// </summary>
    public static UiRotateTo Create(float d , float deltaAngleX , float deltaAngleY){
        UiRotateTo action = new UiRotateTo();
        action.InitWithDuration(d , deltaAngleX , deltaAngleY);
        return action;
    }

    public virtual bool InitWithDuration(float d , float deltaAngleX , float deltaAngleY){
        if(base.InitWithDuration(d)){
            mDstAngleX = deltaAngleX;
            mDstAngleY = deltaAngleY;
            return true;
        }
        return false;
    }
    public virtual bool InitWithDuration(float d , float deltaAngle) {
        return InitWithDuration(d , deltaAngle , deltaAngle);
    }

    public override void StartWithTarget(UiControl target){
        base.StartWithTarget(target);
		
        // pivot 角度统一化
        mStartAngleX = target.GetPivotRotate();
        // C# % keeps the sign of the left operand, so 450 becomes 90 and -450 becomes -90.
        if(mStartAngleX > 0)
            mStartAngleX %= 360.0f;
        else
            mStartAngleX %= -360.0f;
		
        // A start of 350 and a target of 10 give -340, shifted to 20, so the pivot turns 20
        // degrees forward instead of 340 back.
        mDiffAngleX = mDstAngleX - mStartAngleX;
        if(mDiffAngleX > 180)
            mDiffAngleX -= 360 ;
        if(mDiffAngleX < -180)
            mDiffAngleX += 360 ;

        // adv角度统一化
        mStartAngleY = target.GetPivotRotate();
        if(mStartAngleY > 0)
            mStartAngleY %= 360.0f;
        else
            mStartAngleY %= -360.0f;
		
        mDiffAngleY = mDstAngleY - mStartAngleY;
        if(mDiffAngleY > 180)
            mDiffAngleY -= 360 ;
        if(mDiffAngleY < -180)
            mDiffAngleY += 360 ;
    }
	
    public override void Update(float progress){
        if(mTarget != null){
            // Because the start is the reduced angle, a control at 450 is set to 90 on the first
            // update, which is the same orientation.
            mTarget.SetPivotRotate(mStartAngleX + mDiffAngleX * progress);
        }
    }

    protected float mDstAngleX;
    protected float mStartAngleX;
    protected float mDiffAngleX;

    protected float mDstAngleY;
    protected float mStartAngleY;
    protected float mDiffAngleY;
}
