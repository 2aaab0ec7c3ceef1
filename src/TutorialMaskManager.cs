/*
 * Stores the tutorial step under "TutorialStep" in PlayerPrefs and tells each registered ITutorial
 * listener when a step is entered. GetCurrStep returns 0 until a step has been set.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TutorialMaskManager
{
    static private TutorialMaskManager mInstance;
    static public TutorialMaskManager Instance()
    {
        if (mInstance == null)
            mInstance = new TutorialMaskManager();
        return mInstance;
    }

    private List<ITutorial> mListeners = new List<ITutorial>();

    public virtual void RegisterNotify(ITutorial listener)
    {
        if (!mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public virtual int GetCurrStep()
    {
        return PlayerPrefs.GetInt("TutorialStep", 0);
    }

    public virtual void GoOnTutorial(int step)
    {
        PlayerPrefs.SetInt("TutorialStep", step);
        foreach (ITutorial listener in mListeners.ToArray())
            listener.OnTutorialAction(step);
    }

    public virtual UipTutorialMask GetUipTutorialMask()
    {
        // UiManager creates and starts the page on the first request.
        return (UipTutorialMask)Singleton<UiManager>.Instance().GetUiPage(typeof(UipTutorialMask));
    }
}
