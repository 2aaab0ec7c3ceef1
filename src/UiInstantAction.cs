using UnityEngine;

/// <summary>
/// 瞬时事件
/// </summary>
[System.Serializable]
public class UiShow : UiInstantAction
{
    public UiShow()
    {
    }
	
    public static UiShow Create()
    {
        return new UiShow();
    }
	
    /// <summary>
    /// Applies on every Update, whatever the progress value.
    /// </summary>
    public override void Update(float progress){
        mTarget.Show();
    }
}

[System.Serializable]
public class UiHide : UiInstantAction
{
    public UiHide()
    {
    }
	
    public static UiHide Create(){
        return new UiHide();
    }
	
    public override void Update(float progress){
        mTarget.Hide();
    }
}

/// <summary>
/// Sets an absolute position. No previous position is kept, so there is nothing to reverse to.
/// </summary>
[System.Serializable]
public class UiPlace : UiInstantAction
{
    public UiPlace()
    {	
        mPlacePos = Vector2.zero;
    }
	
    public static UiPlace Create(Vector2 placePos){
        UiPlace action = new UiPlace();
        action.InitWithPlacePos(placePos);
        return action;
    }
	
    public virtual bool InitWithPlacePos(Vector2 placePos){
        mPlacePos = placePos;
        return true;
    }
	
    public override void Update(float progress){
        mTarget.SetPos(mPlacePos);
    }

    protected Vector2 mPlacePos;
}

/// <summary>
/// An action with no duration: its first step applies it once.
/// </summary>
[System.Serializable]
public class UiInstantAction : UiFiniteTimeAction
{
    protected bool mApplied;

    public override void StartWithTarget(UiControl target)
    {
        base.StartWithTarget(target);
        mApplied = false;
    }

    public override void Step(float deltaTime)
    {
        Update(1f);
        mApplied = true;
    }

    /// <summary>
    /// Done once a step has applied it; an Update called directly, as a sequence does, does not
    /// mark it done.
    /// </summary>
    public override bool IsDone()
    {
        return mApplied;
    }
}
