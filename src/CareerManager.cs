/*
 * Builds the career from the Career config on first use of the shared instance: each ELEM becomes
 * a race, and a new level entry opens whenever an element's level differs from the previous one's,
 * so levels keep config order. Lock state comes from saved-game keys, with the first level and
 * first race always open and a paid unlock-all flag opening everything. Starting a race records it
 * as the last child, then hands a ChanllengeData to GameCtrlManager. Neighbours are found by list
 * position, so races of one level must sit together in the config.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The career's levels and races from config/Career/Career, with the player's progress from the
/// saved game.
/// </summary>
[System.Serializable]
public class CareerManager
{
    static private CareerManager mInstance;
    static public CareerManager Instance()
    {
        if (mInstance == null)
            mInstance = new CareerManager();
        return mInstance;
    }

    public const int MSG_LOCKED = 1110;
    public const int MSG_FIRST_FINISH = 1301;

    private List<CareerData> mCareers = new List<CareerData>();
    private List<CareerChildData> mChildren = new List<CareerChildData>();
    private CareerChildData mLastChild;

    public CareerManager()
    {
        ConfigXml cfg = new ConfigXml("config/Career/Career");
        // When the asset or its CAREER node is missing, both lists stay empty and every lock check
        // falls through to the saved keys.
        if (!cfg.FindNode("CAREER") || !cfg.IntoNode())
            return;
        while (cfg.FindNode("ELEM"))
        {
            CareerChildData child = new CareerChildData();
            child.mCareerLevel = (int)cfg.GetAttrib_UInt("level", 0);
            child.mChildId = (int)cfg.GetAttrib_UInt("childId", 0);
            child.mMatchType = (int)cfg.GetAttrib_UInt("matchType", 0);
            child.mMapId = (int)cfg.GetAttrib_UInt("mapId", 0);
            child.mDispatchGiftType = (int)cfg.GetAttrib_UInt("giftType", 0);
            mChildren.Add(child);
            // Only a change from the previous element's level opens a new entry: levels 1, 1, 2
            // give careers 1 and 2, while 1, 2, 1 would list level 1 twice.
            if (mCareers.Count == 0 || mCareers[mCareers.Count - 1].mLevel != child.mCareerLevel)
            {
                CareerData career = new CareerData();
                career.mLevel = child.mCareerLevel;
                mCareers.Add(career);
            }
        }
    }

    public virtual bool IsNeedRemindFinish()
    {
        // An unset key reads 0; RemindFirstFinish clears the flag as it shows the toast.
        return PlayerPrefs.GetInt("RemindFinish", 0) == 1;
    }

    public virtual void RemindFirstFinish()
    {
        PlayerPrefs.SetInt("RemindFinish", 0);
        SystemCaller.Instance().CreateToast(GameMessageManager.Instance().GetString(MSG_FIRST_FINISH));
    }

    public virtual CareerChildData GetLastCareerChildData()
    {
        // Null until CareerChanllenge first runs.
        return mLastChild;
    }

    /// <summary>
    /// The next race of the same level, or null after its last.
    /// </summary>
    public virtual CareerChildData GetNextChildData(CareerChildData child)
    {
        // CareerChildData doesn't override equality, so only instances from this list are found;
        // any other gives -1 and so null.
        int index = mChildren.IndexOf(child);
        // Example: with races (1,1), (1,2), (2,1) as level and child, the race after (1,2) is
        // (2,1), a different level, so the result is null.
        if (index < 0 || index + 1 >= mChildren.Count || mChildren[index + 1].mCareerLevel != child.mCareerLevel)
            return null;
        return mChildren[index + 1];
    }

    /// <summary>
    /// The level after the given one, or null after the last.
    /// </summary>
    public virtual CareerData GetNextCareerData(int careerLevel)
    {
        int index = mCareers.FindIndex(career => career.mLevel == careerLevel);
        return index >= 0 && index + 1 < mCareers.Count ? mCareers[index + 1] : null;
    }

    public virtual bool GetCareerIsLock(int careerLevel)
    {
        // The first configured level is always open; any other opens with the unlock-all flag or a
        // non-zero CareerOpen_ key.
        if (IsAllUnlocked() || (mCareers.Count > 0 && mCareers[0].mLevel == careerLevel))
            return false;
        return PlayerPrefs.GetInt("CareerOpen_" + careerLevel, 0) == 0;
    }

    /// <summary>
    /// A new player has only the first race of the first level open.
    /// </summary>
    public virtual bool GetCareerChildIsLock(int careerLevel, int childId)
    {
        if (IsAllUnlocked() || (mChildren.Count > 0 && mChildren[0].mCareerLevel == careerLevel && mChildren[0].mChildId == childId))
            return false;
        return PlayerPrefs.GetInt("CareerChildOpen_" + careerLevel + "_" + childId, 0) == 0;
    }

    public virtual void CareerChanllenge(int matchType, CareerChildData child, LevelData level)
    {
        // Recorded before the match starts, so GetLastCareerChildData can return it afterwards.
        mLastChild = child;
        Singleton<GameCtrlManager>.Instance().StartMatch(EGameCtrlMode.Career, CareerChanllengeForPage(matchType, child, level));
    }

    public virtual ChanllengeData CareerChanllengeForPage(int matchType, CareerChildData child, LevelData level)
    {
        ChanllengeData data = new ChanllengeData();
        data.mMatchType = matchType;
        data.mChildData = child;
        data.mLevelData = level;
        return data;
    }

    public virtual void RemindUnlock()
    {
        SystemCaller.Instance().CreateToast(GameMessageManager.Instance().GetString(MSG_LOCKED));
    }

    public virtual void UpdateLoseFirstGame(int childId)
    {
        string key = "LoseFirstGame_" + childId;
        // An unset key reads 0, so the first loss stores 1 and each later loss adds 1.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
    }

    /// <summary>
    /// After a loss, offers the car bag while it is on offer.
    /// </summary>
    public virtual void CheckCarBag(CareerChildData child, bool isWin)
    {
        if (!isWin && PlayerInfoManager.Instance().IsHighCarBag())
            PlayerInfoManager.Instance().ShowCarPage();
    }

    /// <summary>
    /// Once paid, every level and race opens.
    /// </summary>
    public virtual void PurchaseUnlockAllMap(int productId)
    {
        // The flag is set only when Order, asked to confirm, reports success.
        if (PurchaseManager.Instance().Order(productId, true))
            PlayerPrefs.SetInt("CareerUnlockAll", 1);
    }

    private bool IsAllUnlocked()
    {
        return PlayerPrefs.GetInt("CareerUnlockAll", 0) == 1;
    }
}
