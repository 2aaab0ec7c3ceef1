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

    public virtual void AbortMatch()
    {
        mMode = EGameCtrlMode.None;
        mChanllengeData = null;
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
