/*
 * A do-nothing interval action that pads a sequence or spawn built from one action; Update and
 * Step ignore input and Reverse returns a new one.
 */
using UnityEngine;

[System.Serializable]
public class ExtraAction : UiIntervalAction
{
    public ExtraAction()
    {
    }
	
    public static ExtraAction Create(){
        return new ExtraAction();
    }

    public override UiFiniteTimeAction Reverse(){
        return Create();
    }

    public override void Update(float progress) {
    }

    public override void Step(float deltaTime){
    }
}
