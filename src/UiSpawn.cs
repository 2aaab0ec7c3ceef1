/*
 * Runs actions at the same time on one target. Like the sequence, it folds an array into nested
 * two-action spawns and pairs a single action with an ExtraAction. The duration is the longer
 * child's. The shorter child is followed by a UiDelayTime so both span the same time and can take
 * the same progress.
 */
using UnityEngine;

[System.Serializable]
public class UiSpawn : UiIntervalAction
{
    public UiSpawn()
    {
    }
	
    public static UiSpawn CreateWithTwoActions(UiFiniteTimeAction actionOne , UiFiniteTimeAction actionTwo){
        UiSpawn spawn = new UiSpawn();
        spawn.InitWithTwoActions(actionOne , actionTwo);
        return spawn;
    }
	
    public static UiSpawn Create(System.Array actionsArray){
        return CreateWithArray(actionsArray);
    }
	
    public static UiSpawn CreateWithArray(System.Array actionsArray){
        UiSpawn action = null;
        uint actionsCount = (uint)actionsArray.Length;
        if(actionsCount == 0)
            return action;
        
        // [a, b, c] becomes Spawn(Spawn(a, b), c).
        UiFiniteTimeAction pre = actionsArray.GetValue(0) as UiFiniteTimeAction;
        
        if(actionsCount > 1){
            for(uint i = 1; i < actionsCount; i++){
                UiFiniteTimeAction now = actionsArray.GetValue(i) as UiFiniteTimeAction;
                pre = CreateWithTwoActions(pre , now);
            }
        }
        else{
            pre = CreateWithTwoActions(pre , ExtraAction.Create());
        }
		
        action = (UiSpawn)pre;
        return action;
    }

    public virtual bool InitWithTwoActions(UiFiniteTimeAction actionOne , UiFiniteTimeAction actionTwo){
        if((actionOne == null) || (actionTwo == null)){
            Debug.LogError("ActionOne Or ActionTwo is Null , Both of Them must be not null!!!");
            return false;
        }
		
        bool ret = false;
        float d1 = actionOne.GetDuration();
        float d2 = actionTwo.GetDuration();
		
        // The longer child's duration becomes the spawn's duration.
        if(base.InitWithDuration(Mathf.Max(d1 , d2))){
            mActionOne = actionOne;
            mActionTwo = actionTwo;
            // Children of 2s and 3s give a 3s spawn whose first child becomes Seq(a, delay 1s), so
            // a finishes at progress 2/3.
            if(d1 > d2){
                mActionTwo = UiSequence.CreateWithTwoActions(actionTwo , UiDelayTime.Create(d1 - d2));
            }
            else if(d1 < d2){
                mActionOne = UiSequence.CreateWithTwoActions(actionOne , UiDelayTime.Create(d2 - d1));
            }
            ret = true;
        }
        return ret;
    }

    public override void StartWithTarget(UiControl target){
        base.StartWithTarget(target);
        // Both children start together, unlike the sequence, which starts each child only when it
        // is reached.
        mActionOne.StartWithTarget(target);
        mActionTwo.StartWithTarget(target);
    }

    public override void Stop(){
        mActionOne.Stop();
        mActionTwo.Stop();
        base.Stop();
    }
	
    public override void Update(float progress){
        if(mActionOne != null)
            mActionOne.Update(progress);
        if(mActionTwo != null)
            mActionTwo.Update(progress);
    }

    public override UiFiniteTimeAction Reverse(){
        // The order is swapped and each child reversed; a padded child reverses as a sequence,
        // with its delay first.
        return CreateWithTwoActions(mActionTwo.Reverse() , mActionOne.Reverse());
    }
	
    protected UiFiniteTimeAction mActionOne;
    protected UiFiniteTimeAction mActionTwo;
}
