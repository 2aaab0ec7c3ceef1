/// <summary>
/// Quick matches over the career's races, with the career's locks.
/// </summary>
[System.Serializable]
public class QuickMatchManager
{
    /// <summary>
    /// Created on the first call, so every caller shares one instance and one last child.
    /// </summary>
    static private QuickMatchManager mInstance;
    static public QuickMatchManager Instance()
    {
        if (mInstance == null)
            mInstance = new QuickMatchManager();
        return mInstance;
    }

    /// <summary>
    /// The child last passed to QuickChanllenge; null until the first quick match starts.
    /// </summary>
    private CareerChildData mLastChild;

    public virtual CareerChildData GetLastCareerChildData()
    {
        return mLastChild;
    }

    /// <summary>
    /// This method and the ones below hand straight to the CareerManager singleton, so quick
    /// matches share the career's locks, challenge data and car-bag checks.
    /// </summary>
    public virtual CareerChildData GetNextChildData(CareerChildData child)
    {
        return CareerManager.Instance().GetNextChildData(child);
    }

    public virtual bool GetCareerChildIsLock(int careerLevel, int childId)
    {
        return CareerManager.Instance().GetCareerChildIsLock(careerLevel, childId);
    }

    public virtual void QuickChanllenge(int matchType, CareerChildData child, LevelData level)
    {
        // Stored before the match starts, so GetLastCareerChildData returns this child during and
        // after the match.
        mLastChild = child;
        // The challenge data comes from QuickChanllengeForPage, which asks the career, and the
        // match starts in Quick mode.
        Singleton<GameCtrlManager>.Instance().StartMatch(EGameCtrlMode.Quick, QuickChanllengeForPage(matchType, child, level));
    }

    public virtual ChanllengeData QuickChanllengeForPage(int matchType, CareerChildData child, LevelData level)
    {
        return CareerManager.Instance().CareerChanllengeForPage(matchType, child, level);
    }

    public virtual void RemindUnlock()
    {
        CareerManager.Instance().RemindUnlock();
    }

    public virtual void CheckCarBag(CareerChildData child, bool isWin)
    {
        CareerManager.Instance().CheckCarBag(child, isWin);
    }
}
