/*
 * Each start method queues one record through NewAnim and sets the page's starting alpha or scale.
 * UpdateAnim is called with the frame's seconds; it advances every record, writes the eased value
 * to its page and drops each record once its in and out times have both passed. Records for one
 * page and name can overlap, and AnimCallBack reaches the page only when the last of them ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs page animations each frame, and tells the page when the last animation of a name ends.
/// A hidden page's animations end with no callback.
/// </summary>
[Serializable]
public class UiPageAnimationManager
{
    public enum EaseType
    {
        linear,
        easeInQuad,
        easeOutQuad,
    }

    [Serializable]
    public class AnimInfo
    {
        public string mAnimName;
        public UiPage mPage;
    }

    private class PageAnim
    {
        public AnimInfo mInfo;
        public bool mFade;
        public EaseType mEaseIn;
        public EaseType mEaseOut;
        /// <summary>
        /// Start and overshoot sizes are percents: fromW 50 means half width, and overW 10 means a
        /// peak of 110 percent.
        /// </summary>
        public float mFromW;
        public float mFromH;
        public float mOverW;
        public float mOverH;
        public float mTimeIn;
        public float mTimeOut;
        public float mTime;
    }

    /// <summary>
    /// A fade lasts this many seconds; it never sets mTimeOut, which stays 0, so the fade ends at
    /// exactly this time.
    /// </summary>
    private const float FADE_TIME = 0.4f;
    private List<PageAnim> mAnims = new List<PageAnim>();

    public virtual void AnimPageFadeIn(UiPage page, string animName, EaseType ease)
    {
        PageAnim anim = NewAnim(page, animName);
        anim.mFade = true;
        anim.mEaseIn = ease;
        anim.mTimeIn = FADE_TIME;
        page.SetPageAlpha(0f);
    }

    /// <summary>
    /// Scales the page from fromW/fromH percent to 100 percent plus the overshoot over timeIn,
    /// then back to 100 percent over timeOut.
    /// </summary>
    public virtual void AnimScalePopup(UiPage page, string animName, EaseType easeIn, EaseType easeOut,
        float fromW, float fromH, float overW, float overH, float timeIn, float timeOut)
    {
        PageAnim anim = NewAnim(page, animName);
        anim.mEaseIn = easeIn;
        anim.mEaseOut = easeOut;
        anim.mFromW = fromW;
        anim.mFromH = fromH;
        anim.mOverW = overW;
        anim.mOverH = overH;
        anim.mTimeIn = timeIn;
        anim.mTimeOut = timeOut;
        page.SetPageScale(fromW / 100f, fromH / 100f);
    }

    public virtual void UpdateAnim(float deltaTime)
    {
        // Walks a copy of the list because records are removed inside the loop.
        foreach (PageAnim anim in mAnims.ToArray())
        {
            anim.mTime += deltaTime;
            UiPage page = anim.mInfo.mPage;
            if (!page.IsVisible())
            {
                mAnims.Remove(anim);
                continue;
            }
            if (anim.mFade)
            {
                // Alpha eases from 0 to 1, and the clamp holds it at 1 on the frame that passes
                // the end; for example, easeOutQuad at 0.2 s of 0.4 gives t 0.5 and alpha 0.75.
                page.SetPageAlpha(Ease(anim.mEaseIn, Mathf.Clamp01(anim.mTime / anim.mTimeIn)));
            }
            else if (anim.mTime < anim.mTimeIn)
            {
                // This is the grow phase: with fromW 50, overW 10, timeIn 0.2 and linear easing,
                // at 0.1 s Lerp(50, 110, 0.5) gives 80, so the scale is 0.8.
                float t = Ease(anim.mEaseIn, anim.mTime / anim.mTimeIn);
                page.SetPageScale(Mathf.Lerp(anim.mFromW, 100f + anim.mOverW, t) / 100f,
                    Mathf.Lerp(anim.mFromH, 100f + anim.mOverH, t) / 100f);
            }
            else
            {
                // This is the settle phase: the time past timeIn, as a share of timeOut, takes the
                // size from the overshoot back to 100 percent.
                float t = Ease(anim.mEaseOut, Mathf.Clamp01((anim.mTime - anim.mTimeIn) / anim.mTimeOut));
                page.SetPageScale(Mathf.Lerp(100f + anim.mOverW, 100f, t) / 100f,
                    Mathf.Lerp(100f + anim.mOverH, 100f, t) / 100f);
            }
            if (anim.mTime < anim.mTimeIn + anim.mTimeOut)
                continue;
            mAnims.Remove(anim);
            // A remaining record with the same page and name comes from a later start, so only the
            // last record to finish calls back.
            if (!mAnims.Exists(other => other.mInfo.mPage == page && other.mInfo.mAnimName == anim.mInfo.mAnimName))
                page.AnimCallBack(anim.mInfo);
        }
    }

    private PageAnim NewAnim(UiPage page, string animName)
    {
        PageAnim anim = new PageAnim();
        anim.mInfo = new AnimInfo();
        anim.mInfo.mAnimName = animName;
        anim.mInfo.mPage = page;
        mAnims.Add(anim);
        return anim;
    }

    /// <summary>
    /// At t 0.5, easeInQuad gives 0.25 and easeOutQuad gives 0.75; linear returns t unchanged.
    /// </summary>
    private static float Ease(EaseType ease, float t)
    {
        if (ease == EaseType.easeInQuad)
            return t * t;
        if (ease == EaseType.easeOutQuad)
            return t * (2f - t);
        return t;
    }
}
