/*
 * Runs actions one after another as a tree of two-action sequences. CreateWithArray folds the
 * array left to right, pairing each result with the next action, and pairs a single action with an
 * ExtraAction. At start, the split is the first child's share of the total duration. Update maps
 * progress onto one child; when progress crosses the split, it finishes the first child or rewinds
 * the second. A child is started only when control moves to it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UiSequence : UiIntervalAction
{
    public UiSequence()
    {
        mInnerActionList = new List<UiFiniteTimeAction>();
    }
	
    public static UiSequence CreateWithTwoActions(UiFiniteTimeAction actionOne , UiFiniteTimeAction actionTwo){
        UiSequence sequence = new UiSequence();
        sequence.InitWithTwoActions(actionOne , actionTwo);
        return sequence;
    }
	
    public static UiSequence Create(params UiFiniteTimeAction[] actionsArray){
        return CreateWithArray(actionsArray);
    }
	
    public static UiSequence CreateWithArray(System.Array actionsArray){
        UiSequence nowAction = null;
        // An empty array gives null instead of a sequence.
        uint nowCount = (uint)actionsArray.Length;
        if(nowCount == 0)
            return nowAction;

        // [a, b, c] becomes Seq(Seq(a, b), c).
        UiFiniteTimeAction prevActionOne = actionsArray.GetValue(0) as UiFiniteTimeAction;
        if(nowCount > 1){
            for(uint i = 1; i < nowCount; i++)
                prevActionOne = CreateWithTwoActions(prevActionOne , actionsArray.GetValue(i) as UiFiniteTimeAction);
        }
        else{
            prevActionOne = CreateWithTwoActions(prevActionOne , ExtraAction.Create());
        }
        // The cast holds because a non-empty array always goes through at least one
        // CreateWithTwoActions.
        nowAction = (UiSequence)prevActionOne;
        return nowAction;
    }

    public virtual bool InitWithTwoActions(UiFiniteTimeAction actionOne , UiFiniteTimeAction actionTwo){
        if((actionOne == null) || (actionTwo == null)){
            Debug.LogError("ActionOne Or ActionTwo is Null , Both of Them must be not null!!!");
            return false;
        }
		
        mInnerActionList.Clear();
        // The duration is the sum of both children: 1s and 3s give 4s and, at start, a split of
        // 0.25.
        float d = actionOne.GetDuration() + actionTwo.GetDuration();
        base.InitWithDuration(d);
        if(mInnerActionList.Count >= 2){
            mInnerActionList[0] = actionOne;
            mInnerActionList[1] = actionTwo;
        }
        else{
            mInnerActionList.Add(actionOne);
            mInnerActionList.Add(actionTwo);
        }
        return true;
    }

    public override void StartWithTarget(UiControl target){
        base.StartWithTarget(target);
        // Must come after InitWithTwoActions. mLast of -1 means no child has run yet.
        mSplit = mInnerActionList[0].GetDuration() / GetDuration();
        mLast = -1;
    }

    public override void Stop(){
        // Only the child that last ran is stopped.
        if(mLast != -1)
            mInnerActionList[mLast].Stop();
        base.Stop();
    }

    public override void Update(float progress){
        int found = 0;
        float childProgress = 0;

        // With a split of 0.25, progress 0.625 picks the second child with child progress
        // (0.625-0.25)/0.75 = 0.5.
        if(progress >= mSplit){
            found = 1;
            // A split of 1 means the second child takes no time, so it gets full progress.
            if(mSplit == 1)
                childProgress = 1;
            else
                childProgress = (progress - mSplit) / (1 - mSplit);
        }
        else{
            found = 0;
            if(mSplit != 0)
                childProgress = progress / mSplit;
            else
                childProgress = 1;
        }
        if(found == 1){
            // If progress jumps past the split before the first child ever ran, that child is
            // started, set to its end and stopped, so its effect is not skipped.
            if(mLast == -1){
                mInnerActionList[0].StartWithTarget(mTarget);
                mInnerActionList[0].Update(1.0f);
                mInnerActionList[0].Stop();
            }
            else if(mLast == 0){
                mInnerActionList[0].Update(1.0f);
                mInnerActionList[0].Stop();
            }
        }
        else if(found == 0 && mLast == 1){
            // Moving back before the split rewinds the second child to its start and stops it.
            mInnerActionList[1].Update(0);
            mInnerActionList[1].Stop();
        }
        // A child that is still current and reports done is not updated again.
        if(found == mLast && mInnerActionList[found].IsDone()){
            return ;
        }
        if(found != mLast)
            mInnerActionList[found].StartWithTarget(mTarget);
        mInnerActionList[found].Update(childProgress);
        mLast = found;
    }

    public override UiFiniteTimeAction Reverse(){
        // The order is swapped and each child reversed, so Seq(a, b) becomes Seq(b reversed, a
        // reversed).
        return CreateWithTwoActions(mInnerActionList[1].Reverse() , mInnerActionList[0].Reverse());
    }

    protected List<UiFiniteTimeAction> mInnerActionList;
    protected float mSplit;
    protected int mLast;
}
