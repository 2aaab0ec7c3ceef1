/*
 * A frame-by-frame texture animation that must run on a UiBox. Frames come from numbered textures
 * loaded by name or from a copy of a UiFramesCache entry, and can be followed by a null frame that
 * clears the box at the end. The duration is the frame count times the gap, so every frame, the
 * clearing one included, gets one gap of time. Update moves forward by at most one frame per call
 * once the elapsed time reaches the next frame's start.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UiFrameAnim : UiIntervalAction
{
    public UiFrameAnim()
    {
        mFrameTexArray = new List<Texture2D>();
    }
	
    public static UiFrameAnim Create(float deltaGap , string frameName , int framesCount , bool endClear){
        UiFrameAnim FrameAction = new UiFrameAnim();
        FrameAction.InitFrameTextures(frameName , framesCount , endClear);
        // Frames must be loaded before CalculateDuration runs, because the duration comes from the
        // frame count.
        FrameAction.InitWithDuration(FrameAction.CalculateDuration(deltaGap) , deltaGap);
        return FrameAction;
    }
	
    public static UiFrameAnim Create(float deltaGap , string frameName){
        // framesCount 1 means only the texture named frameName1 is loaded, followed by a clearing
        // null frame.
        return Create(deltaGap , frameName , 1 , true);
    }
	
    public static UiFrameAnim CreateFromCache(float deltaGap , string key , bool endClear){
        UiFrameAnim FrameAction = new UiFrameAnim();
        FrameAction.InitFrameByKey(key , endClear);
        FrameAction.InitWithDuration(FrameAction.CalculateDuration(deltaGap) , deltaGap);
        return FrameAction;
    }
	
    public virtual bool InitWithDuration(float duration , float deltaGap){
        if(base.InitWithDuration(duration)){
            mDeltaGap = deltaGap;
            return true;
        }
        return false;
    }
	
    public override void StartWithTarget(UiControl target){
        mTargetBox = target as UiBox;
        if(mTargetBox == null){
            Debug.LogError("FrameAction Must Be Used By UiBox");
            return ;
        }
        // Either early return skips base.StartWithTarget, so the animation is never started on
        // this target.
        if(mFrameTexArray.Count == 0){
            Debug.LogError("FrameAction Need at least 1 Frame");
            return ;
        }

        base.StartWithTarget(target);
        mCurFrameIndex = 0;
        mTargetBox.SetTexture(mFrameTexArray[mCurFrameIndex]);
    }
	
    public override void Update(float progress){
        if(mTargetBox == null)
            return ;
        // With gap 0.1 and duration 0.4, progress 0.5 means 0.2 elapsed. Index 0 moves to 1
        // because 0.2 is at least 0.1, and a later call moves it on again, one frame per call.
        if(progress*mDuration < (mCurFrameIndex + 1) * mDeltaGap)
            return ;
        // The index stops at the last entry, which may be the clearing null, and that entry stays
        // set.
        if(mCurFrameIndex >= mFrameTexArray.Count-1)
            return ;
        ++mCurFrameIndex;
        mTargetBox.SetTexture(mFrameTexArray[mCurFrameIndex]);
    }
	
    public virtual void InitFrameTextures(string frameName , int framesCount , bool endClear){
        int i = 0;
        int id = 1;
        string tName = frameName+id;
        Texture2D tex = ObjectLoader.LoadTexture2D(tName);
        // Loads frameName1, frameName2 and so on until a name fails to load or framesCount frames
        // are taken; Unity's bool test on a Texture2D is false for a missing texture.
        while(tex && i < framesCount){
            mFrameTexArray.Add(tex);
            id++;
            i++;
            tName = frameName+id;
            tex = ObjectLoader.LoadTexture2D(tName);
        }
        // The null is added only if at least one frame loaded, so an empty list stays empty and
        // StartWithTarget rejects it.
        if(endClear && i > 0)
            mFrameTexArray.Add(null);
    }
	
    public virtual void InitFrameByKey(string key , bool endClear){
        FramesData fd = UiFramesCache.Instance().GetFramesData(key);
        // An unknown key leaves the list empty, which gives zero duration and an error at start.
        if(fd == null)
            return ;
        // The cached list is copied, not shared, so the null added next never enters the cache.
        fd.CopyToList(mFrameTexArray);
        if(endClear && fd.GetFramesCount() > 0)
            mFrameTexArray.Add(null);
    }
	
    public virtual float CalculateDuration(float deltaGap){
        return mFrameTexArray.Count * deltaGap;
    }

    protected List<Texture2D> mFrameTexArray;
    protected float	mDeltaGap;
    protected int	mCurFrameIndex;
	
    protected UiBox	mTargetBox;
	
    public override void Main(){}
}
