using UnityEngine;

/// <summary>
/// The current match and the way back to the main menu.
/// </summary>
[System.Serializable]
public class GameCtrlManager
{
    private EGameCtrlMode mMode;
    private ChanllengeData mChanllengeData;
    private DataMainMenu mDataMainMenu = new DataMainMenu();
    private bool mEnterMainMenu;

    /// <summary>
    /// The race takes the screen, so the pages hide.
    /// </summary>
    public virtual void StartMatch(EGameCtrlMode mode, ChanllengeData data)
    {
        mMode = mode;
        mChanllengeData = data;
        Singleton<UiManager>.Instance().HideAllPages();
        Debug.Log("[match] " + mode + (data != null && data.mChildData != null ? " level " + data.mChildData.mCareerLevel + " child " + data.mChildData.mChildId : string.Empty));
    }

    public virtual EGameCtrlMode GetCurMode()
    {
        return mMode;
    }

    public virtual void RestartMatch()
    {
        StartMatch(mMode, mChanllengeData);
    }

    /// <summary>
    /// The match ends at once; as after leaving a race scene, the main menu opens at the start of
    /// the next frame, once the code that left the race has run.
    /// </summary>
    public virtual void AbortMatch()
    {
        mMode = EGameCtrlMode.None;
        mChanllengeData = null;
        mEnterMainMenu = true;
    }

    /// <summary>
    /// The start of a frame: opens the main menu that AbortMatch asked for.
    /// </summary>
    public virtual void Update()
    {
        if (!mEnterMainMenu)
            return;
        mEnterMainMenu = false;
        EnterMainMenu();
    }

    public virtual DataMainMenu GetDataMainMenu()
    {
        return mDataMainMenu;
    }

    public virtual void EnterMainMenu()
    {
        Singleton<UiManager>.Instance().HideAllPages();
        Singleton<UiManager>.Instance().GetUiPage(mDataMainMenu.TakeOpenPage()).Show();
    }
}
