/*
 * Shows the end-of-race results page with rank, race time, best time, coins earned, stars and a
 * chest, then acts on the player's next choice: restart, next race, main menu, open chest, buy the
 * double reward or share. Each of the three Show*Result entry points fills the page state for a
 * tutorial, quick-match or story race and then calls Show. OnShow registers the page with five
 * managers, and OnHide unregisters the same five. When the "Show" animation ends, AnimCallBack
 * starts the coin count-up that Tick drives and pops either a chest or a recommendation. The
 * restart, next and main-menu buttons can first dispatch a one-time gift for a won race and run
 * the chosen action later as its callback.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UipRaceResult : UiPage, IDoubleReward, IRanker, IPurchase, ITestDrive, ITutorial, IShareWX
{
    public UiBox mBackGroundImage;
    public UiBox mItemEffect;
    public UiBox mItemBg;
    public UiBox mFontDi;
    public UiBox mRankText;
    public UiBox mRaceTimeText;
    public UiBox mBestTimeText;
    public UiBox mLevelRewardText;
    public UiBox mPickRewardText;
    public UiNumber mRank;
    public UiTimeCount mResultTime;
    public UiTimeCount mBestTime;
    public UiNumber mLevelMoney;
    public UiNumber mPickMoney;
    public UiBox mNotFinish;
    public UiButton mBtnRestart;
    public UiButton mBtnNext;
    public UiButton mBtnMainMenu;
    public UiButton mBtnShareWX;
    public UiBox mWXReward;
    public UiLabel mLoseTips;
    public UiBox[] mGetStarList;
    public UiBox mChestBox;
    public UiAnimLabel mChestLabel;
    public UiBox mAmazingBox;
    public UiBox mDoubleBox;
    public UiBox mChestLogo;
    public UiBox mChestCountBg;
    public UiLabel mChestCount;
    public UiButton mBtnOpenChest;
    public UiButton mBtnPurchase;
    public UiBox mDoubleBg1;
    public UiToggleBox mBtni;
    public Texture2D[] mAmazingTexture;
    public int mTestStarCnt;
    /// <summary>
    /// Duration of each star's scale-up in SetStarCount.
    /// </summary>
    public float mTestScaleTime;
    /// <summary>
    /// Period passed to the elastic ease that makes each star bounce into place.
    /// </summary>
    public float mTestScalePriod;
    /// <summary>
    /// Delay per star: star i appears after mDelayTime * i seconds.
    /// </summary>
    public float mDelayTime;
    public float mScaleFrom;
    public float mAnimTime;
    /// <summary>
    /// True only for story (career) results set by ShowResult. It makes DoNext, DoBackToMainMenu,
    /// ShowToast and RemindLoseTip read CareerManager instead of QuickMatchManager.
    /// </summary>
    private bool mStroyMode;
    private bool mIsWin;
    /// <summary>
    /// Set when a test-drive page was shown or reset after a story loss. AnimCallBack then skips
    /// the recommendation popup.
    /// </summary>
    private bool mPopTestDrive;
    /// <summary>
    /// Length in seconds of the coin count-up in Tick.
    /// </summary>
    private float mTotalTime;
    /// <summary>
    /// Seconds since the count-up started. OnShow resets it.
    /// </summary>
    private float mTimePass;
    /// <summary>
    /// Enabled by AnimCallBack once the "Show" animation ends, so the coins count up only after the
    /// page has appeared.
    /// </summary>
    private bool mPlay;
    /// <summary>
    /// Target value for the level-reward counter, set by the result methods or SetGetMoney.
    /// </summary>
    private uint mGetMoneyCount;
    /// <summary>
    /// Target value for the picked-up-coin counter.
    /// </summary>
    private uint mPickMoneyCount;
    private uint mAdditionMoneyCount;
    private UipTutorial mTalkTutorial;

    /// <summary>
    /// Defaults: stars appear at 0.5 s, 1.0 s and 1.5 s, each scaling over 0.25 s, and the coins
    /// count up over 1 s.
    /// </summary>
    public UipRaceResult()
    {
        mTestStarCnt = 3;
        mTestScaleTime = 0.25f;
        mTestScalePriod = 0.35f;
        mDelayTime = 0.5f;
        mScaleFrom = 4;
        mAnimTime = 0.5f;
        mTotalTime = 1.0f;
    }

    /// <summary>
    /// Registers the serialized controls with the page so the page manages and shows them.
    /// </summary>
    public override void CreateChild()
    {
        AddControl(mBackGroundImage);
        AddControl(mItemEffect);
        AddControl(mItemBg);
        AddControl(mNotFinish);
        AddControl(mGetStarList);
        AddControl(mLoseTips);
        AddControl(mChestBox);
        AddControl(mChestLabel);
        AddControl(mAmazingBox);
        AddControl(mBtnOpenChest);
        AddControl(mBtnPurchase);
        AddControl(mFontDi);
        AddControl(mRankText);
        AddControl(mRaceTimeText);
        AddControl(mBestTimeText);
        AddControl(mLevelRewardText);
        AddControl(mPickRewardText);
        AddControl(mRank);
        AddControl(mResultTime);
        AddControl(mBestTime);
        AddControl(mLevelMoney);
        AddControl(mPickMoney);
        AddControl(mBtnRestart);
        AddControl(mBtnNext);
        AddControl(mBtnMainMenu);
        AddControl(mDoubleBox);
        AddControl(mBtnShareWX);
        AddControl(mWXReward);
    }

    /// <summary>
    /// Only during the player's first game does the page subscribe to tutorial-mask notifications,
    /// which arrive as OnTutorialAction steps.
    /// </summary>
    protected override void Init()
    {
        if (PlayerInfoManager.Instance().GetIsFirstInGame())
            TutorialMaskManager.Instance().RegisterNotify(this);
    }

    protected override void OnShow()
    {
        // Both animations carry the name "Show". AnimCallBack matches that name to start the
        // counters and popups.
        Singleton<UiPageAnimationManager>.Instance().AnimPageFadeIn(this, "Show", UiPageAnimationManager.EaseType.linear);
        Singleton<UiPageAnimationManager>.Instance().AnimScalePopup(this, "Show", UiPageAnimationManager.EaseType.easeInQuad, UiPageAnimationManager.EaseType.easeOutQuad, 80, 60, 30, 30, 0.2f, 0.2f);
        mBackGroundImage.SetTexture(Singleton<UiManager>.Instance().GetBlackTexture());
        // The coin counters count up afresh once this showing's animation ends.
        mPlay = false;
        mTimePass = 0;
        // The lose tip text is fetched afresh on every showing of a lost race and hidden for a
        // win.
        if (!mIsWin)
        {
            mLoseTips.SetText(HelpTipsManager.Instance().GetLoseTips());
            mLoseTips.Show();
        }
        else
        {
            mLoseTips.Hide();
        }
        // The open-chest button is always shown. The purchase button and the double-reward box are
        // exclusive: the box appears when a double reward can be used, the purchase button when it
        // cannot.
        mBtnOpenChest.SetVisible(true);
        mBtnPurchase.SetVisible(!WalletManager.Instance().CanDoubleReward());
        mDoubleBox.SetVisible(WalletManager.Instance().CanDoubleReward());
        if ((!mBtnOpenChest.IsVisible() && mBtnPurchase.IsVisible())
            || (mBtnOpenChest.IsVisible() && !mBtnPurchase.IsVisible()))
        {
            var button = (!mBtnOpenChest.IsVisible()) ? mBtnPurchase : mBtnOpenChest;
            if (button != null)
            {
            }
        }
        if (WalletManager.Instance().CanDoubleReward())
        {
        }
        // Subscribes for ranking, privilege, purchase, test-drive and share callbacks. OnHide must
        // remove the same five subscriptions.
        PlayerRankerManager.Instance().RegisterNotify(this);
        PrivilegeManager.Instance().RegisterNotify(this);
        PurchaseManager.Instance().RegisterNotify(this);
        TestDriveManager.Instance().RegisterNotify(this);
        ShareManager.Instance().RegisterNotify(this);
        // The share reward badge stays visible until the player has shared today.
        mWXReward.SetVisible(!(ShareManager.Instance().isShareToday()));
    }

    public override void OnHide()
    {
        PlayerRankerManager.Instance().UnRegisterNotify(this);
        PrivilegeManager.Instance().UnRegisterNotify(this);
        PurchaseManager.Instance().UnRegisterNotify(this);
        TestDriveManager.Instance().UnRegisterNotify(this);
        ShareManager.Instance().UnRegisterNotify(this);
    }

    public virtual void ShowContinueButton()
    {
    }

    /// <summary>
    /// Reacts only to the end of the "Show" animation. Outside the first game, a win pops a chest.
    /// A loss with no test-drive popup shows a recommendation for the last race, taken from the
    /// career first and from quick match if the career has none.
    /// </summary>
    public override void AnimCallBack(UiPageAnimationManager.AnimInfo animInfo)
    {
        if (animInfo.mAnimName == "Show")
        {
            mPlay = true;
            mAmazingBox.PlayScaleAnim();
            if (!PlayerInfoManager.Instance().GetIsFirstInGame())
            {
                if (mIsWin)
                {
                    ChestManager.Instance().PopChest();
                }
                else if (!mPopTestDrive)
                {
                    var recommend = (UipRecommend)Singleton<UiManager>.Instance().GetUiPage(typeof(UipRecommend));
                    var childData = CareerManager.Instance().GetLastCareerChildData();
                    if (childData == null)
                        childData = QuickMatchManager.Instance().GetLastCareerChildData();
                    if (recommend && childData != null)
                        recommend.ShowRecommend(childData);
                }
            }
        }
    }

    /// <summary>
    /// Counts both coin labels up from 0 with Mathf.Lerp, which clamps the fraction to 1. For
    /// example, a target of 200 over 1 s shows 50 after 0.25 s and stays at 200 from 1 s on.
    /// </summary>
    public override void Tick(float deltaTime)
    {
        if (mPlay)
        {
            mTimePass += deltaTime;
            var money = (int)(Mathf.Lerp(0, mGetMoneyCount, mTimePass / mTotalTime));
            mLevelMoney.SetCurValue(money);
            money = (int)(Mathf.Lerp(0, mPickMoneyCount, mTimePass / mTotalTime));
            mPickMoney.SetCurValue(money);
        }
    }

    /// <summary>
    /// Tutorial races always count as a win with three stars and the first "amazing" texture. Only
    /// the pick-up coins are set here, and one chest is added.
    /// </summary>
    public virtual void ShowTutorialResult(float time, int rank, int getMoney, float bestTime)
    {
        mIsWin = true;
        mPickMoneyCount = (uint)getMoney;
        PlayerInfoManager.Instance().ChestAddition(1);
        mChestBox.Show();
        mChestLabel.Show();
        mStroyMode = false;
        mNotFinish.Hide();
        mRank.Show();
        UInt32 starCnt = 3;
        mAmazingBox.SetTexture(mAmazingTexture[0]);
        SetStarCount(starCnt);
        mRank.SetCurValue(rank);
        mBestTime.SetTime(bestTime);
        mResultTime.Show();
        mResultTime.SetTime(time);
        mLevelMoney.SetCurValue(0);
        Show();
    }

    /// <summary>
    /// Fills the page for a quick-match race. mStroyMode is false, so later actions use
    /// QuickMatchManager. mPopTestDrive is cleared here and is not set again on this path.
    /// </summary>
    public virtual void ShowQuickResult(bool isWin, bool newRecord, float time, int rank, int getMoney, int pickMoney, float bestTime)
    {
        mStroyMode = false;
        mPopTestDrive = false;
        mIsWin = isWin;
        mGetMoneyCount = (uint)getMoney;
        mPickMoneyCount = (uint)pickMoney;

        // A win shows the chest and rank. A loss shows the "not finished" box instead.
        if (isWin)
        {
            PlayerInfoManager.Instance().ChestAddition(1);
            mChestBox.Show();
            mChestLabel.Show();
            mNotFinish.Hide();
            mRank.Show();
        }
        else
        {
            mChestBox.Hide();
            mChestLabel.Hide();
            mNotFinish.Show();
            mRank.Hide();
        }
        mRank.SetCurValue(rank);
        // Stars are given only for a win in the top three, as 4 - rank: 1st gives 3, 2nd gives 2,
        // 3rd gives 1. Any loss, or any rank above 3, gives 0.
        UInt32 starCnt = 0;
        if (rank <= 3)
            starCnt = isWin ? (UInt32)(3 - rank + 1) : 0;
        // A win uses the texture at index rank - 1, so 2nd place uses index 1. Every loss uses
        // index 3.
        mAmazingBox.SetTexture(mAmazingTexture[isWin ? rank - 1 : 3]);
        SetStarCount(starCnt);
        var childData = QuickMatchManager.Instance().GetLastCareerChildData();
        if (childData != null)
        {
            // First place shows a toast about the next race, except for the race with child id 9.
            if (1 == rank)
            {
                if (childData.mChildId != 9)
                    ShowToast();
            }
        }
        mRank.SetCurValue(rank);
        mBestTime.SetTime(bestTime);
        mLevelMoney.SetCurValue(0);
        mPickMoney.SetCurValue((int)mPickMoneyCount);
        mResultTime.Show();
        mResultTime.SetTime(time);
        Show();
        // The car bag is checked after Show, using the outcome stored in mIsWin.
        QuickMatchManager.Instance().CheckCarBag(childData, mIsWin);
    }

    /// <summary>
    /// Fills the page for a story (career) race. The star and texture rules match ShowQuickResult,
    /// with extra career bookkeeping and a possible test-drive popup.
    /// </summary>
    public virtual void ShowResult(bool isWin, bool newRecord, float time, int rank, int getMoney, int pickMoney, float bestTime)
    {
        mStroyMode = true;
        mPopTestDrive = false;
        mIsWin = isWin;
        mGetMoneyCount = (uint)getMoney;
        mPickMoneyCount = (uint)pickMoney;

        if (isWin)
        {
            PlayerInfoManager.Instance().ChestAddition(1);
            mChestBox.Show();
            mChestLabel.Show();
            mNotFinish.Hide();
            mRank.Show();
        }
        else
        {
            mChestBox.Hide();
            mChestLabel.Hide();
            mNotFinish.Show();
            mRank.Hide();
        }
        var starCnt = 0;
        if (rank <= 3)
            starCnt = isWin ? 3 - rank + 1 : 0;
        mAmazingBox.SetTexture(mAmazingTexture[isWin ? rank - 1 : 3]);
        SetStarCount((UInt32)starCnt);
        var childData = CareerManager.Instance().GetLastCareerChildData();
        // A loss in a career level 1 race is reported to CareerManager under the race's child id.
        if (childData != null && 1 == childData.mCareerLevel && !mIsWin)
            CareerManager.Instance().UpdateLoseFirstGame(childData.mChildId);
        if (1 == rank && childData != null)
        {
            // First place shows the toast unless the race is career level 4 with match type 4.
            if (!(childData.mCareerLevel == 4 && childData.mMatchType == 4))
                ShowToast();
        }
        mRank.SetCurValue(rank);
        mBestTime.SetTime(bestTime);
        mLevelMoney.SetCurValue(0);
        mPickMoney.SetCurValue((int)mPickMoneyCount);
        mResultTime.Show();
        mResultTime.SetTime(time);
        Show();
        CareerManager.Instance().CheckCarBag(childData, mIsWin);
        // These run after Show(), but mPopTestDrive is read only in AnimCallBack, when the Show
        // animation ends. Setting it here keeps the recommendation popup from stacking on the
        // test-drive page.
        if (!isWin && TestDriveManager.Instance().CheckRemindTestDrive(childData))
        {
            var testDriveUi = (UipTestDrive)Singleton<UiManager>.Instance().GetUiPage(typeof(UipTestDrive));
            if (testDriveUi)
            {
                testDriveUi.ShowTestDrive(childData);
                mPopTestDrive = true;
            }
        }
        // A true ResetTestDrive also counts as a test-drive popup, whether the race was won or
        // lost.
        if (TestDriveManager.Instance().ResetTestDrive())
            mPopTestDrive = true;
    }

    /// <summary>
    /// Shows the page without the race time and leaves all other state as it was set before.
    /// </summary>
    public virtual void ShowResult(bool isWin)
    {
        mResultTime.Hide();
        Show();
    }

    /// <summary>
    /// Changes the level-reward target that Tick counts up to.
    /// </summary>
    public virtual void SetGetMoney(int getMoney)
    {
        mGetMoneyCount = (uint)getMoney;
    }

    public virtual void SetPickMoney(int pickMoney)
    {
        mPickMoneyCount = (uint)pickMoney;
    }

    public virtual void SetRank(int rank)
    {
        mRank.SetCurValue(rank);
    }

    /// <summary>
    /// In story mode after a loss in career level 1, child 2, it replaces the lose tip with message
    /// 1108.
    /// </summary>
    void RemindLoseTip()
    {
        if (mStroyMode)
            if (!mIsWin)
            {
                var childData = CareerManager.Instance().GetLastCareerChildData();
                if (childData != null)
                    if (1 == childData.mCareerLevel && 2 == childData.mChildId)
                        mLoseTips.SetText(GameMessageManager.Instance().GetString(1108));
            }
    }

    /// <summary>
    /// For a won race whose last career child has not yet dispatched its gift, restart, next and
    /// main menu first mark the gift as dispatched, so it cannot be dispatched twice. They then
    /// hand the chosen action to GiftDispatcher as its callback. In every other case the action
    /// runs at once. The method always returns false.
    /// </summary>
    private bool DoButtonAction(UiControl button)
    {
        var childData = CareerManager.Instance().GetLastCareerChildData();
        if (button == mBtnRestart)
            if (mIsWin && childData != null && !childData.IsDispatchedGift())
            {
                childData.SetGiftDispatched(true);
                GiftDispatcher.Instance().mCallFunc = DoRestart;
                GiftDispatcher.Instance().DispatchGiftByType((EGiftType)childData.mDispatchGiftType, this);
            }
            else
                DoRestart();
        else if (button == mBtnNext)
            if (mIsWin && childData != null && !childData.IsDispatchedGift())
            {
                childData.SetGiftDispatched(true);
                GiftDispatcher.Instance().mCallFunc = DoNext;
                GiftDispatcher.Instance().DispatchGiftByType((EGiftType)childData.mDispatchGiftType, this);
            }
            else
                DoNext();
        else if (button == mBtnMainMenu)
            if (mIsWin && childData != null && !childData.IsDispatchedGift())
            {
                childData.SetGiftDispatched(true);
                GiftDispatcher.Instance().mCallFunc = DoBackToMainMenu;
                GiftDispatcher.Instance().DispatchGiftByType((EGiftType)childData.mDispatchGiftType, this);
            }
            else
                DoBackToMainMenu();
        else if (button == mBtnOpenChest)
            DoOpenChest();
        else if (button == mBtnPurchase)
            DoPurchase();
        else if (button == mBtnShareWX)
        {
            ShareManager.Instance().ShareToWX();
        }
        return false;
    }

    private void DoOpenChest()
    {
        ChestManager.Instance().ShowChestPage();
    }

    private void DoPurchase()
    {
        WalletManager.Instance().OrderDoubleReward();
    }

    /// <summary>
    /// In tutorial mode a restart only shows message 1109 as a toast. Otherwise the match restarts.
    /// </summary>
    private void DoRestart()
    {
        if (EGameCtrlMode.Tutorial == Singleton<GameCtrlManager>.Instance().GetCurMode())
            RemindTutorial(GameMessageManager.Instance().GetString(1109));
        else
            Singleton<GameCtrlManager>.Instance().RestartMatch();
    }

    private void RemindTutorial(string str)
    {
        SystemCaller.Instance().CreateToast(str);
    }

    /// <summary>
    /// Moves to the next race. The tutorial just aborts the match. Story and quick mode look up the
    /// next child race of the last one, and return without acting if its map has no level data.
    /// </summary>
    private void DoNext()
    {
        if (EGameCtrlMode.Tutorial == Singleton<GameCtrlManager>.Instance().GetCurMode())
            Singleton<GameCtrlManager>.Instance().AbortMatch();
        else
        {
            CareerChildData childData = null;
            CareerChildData nextChildData = null;
            LevelData levelData = null;
            ChanllengeData challengeData = null;
            if (mStroyMode)
            {
                childData = CareerManager.Instance().GetLastCareerChildData();
                if (childData != null)
                {
                    nextChildData = CareerManager.Instance().GetNextChildData(childData);
                    if (nextChildData != null)
                    {
                        levelData = Singleton<LevelDataManager>.Instance().GetData(nextChildData.mMapId);
                        if (levelData == null)
                            return;
                        // For an unlocked next race, its challenge data is handed to
                        // RaceReadyManager before the match is aborted. A locked race opens the
                        // unlock-all purchase instead, with a product id that depends on IsTel.
                        if (!CareerManager.Instance().GetCareerChildIsLock(nextChildData.mCareerLevel, nextChildData.mChildId))
                        {
                            challengeData = CareerManager.Instance().CareerChanllengeForPage(nextChildData.mMatchType, nextChildData, levelData);
                            Singleton<RaceReadyManager>.Instance().SetChanllengeData(challengeData);
                            Singleton<GameCtrlManager>.Instance().AbortMatch();
                        }
                        else
                        {
                            if (PlayerRankerManager.Instance().IsTel())
                                CareerManager.Instance().PurchaseUnlockAllMap(1244);
                            else
                                CareerManager.Instance().PurchaseUnlockAllMap(10004);
                        }
                    }
                    else
                    {
                        // Story mode has no next race in this tier, so it moves to the next career
                        // tier. If that tier is locked, the purchase opens and nothing else
                        // happens.
                        var nextCareerData = CareerManager.Instance().GetNextCareerData(childData.mCareerLevel);
                        if (nextCareerData != null)
                            if (CareerManager.Instance().GetCareerIsLock(nextCareerData.mLevel))
                            {
                                if (PlayerRankerManager.Instance().IsTel())
                                    CareerManager.Instance().PurchaseUnlockAllMap(1244);
                                else
                                    CareerManager.Instance().PurchaseUnlockAllMap(10004);
                                return;
                            }
                        // Selects the next tier, capped at 4: level 3 selects 4, and level 4 stays
                        // at 4. The method then pops two pages and sets the main menu to open the
                        // story page before aborting.
                        PlayerInfoManager.Instance().SetSelectedFeet(childData.mCareerLevel + 1 <= 4 ? childData.mCareerLevel + 1 : 4);
                        Singleton<UiManager>.Instance().PopPrePage();
                        Singleton<UiManager>.Instance().PopPrePage();
                        Singleton<GameCtrlManager>.Instance().GetDataMainMenu().SetOpenPage(typeof(UipStory));
                        Singleton<GameCtrlManager>.Instance().AbortMatch();
                    }
                }
            }
            else
            {
                childData = QuickMatchManager.Instance().GetLastCareerChildData();
                if (childData != null)
                {
                    nextChildData = QuickMatchManager.Instance().GetNextChildData(childData);
                    if (nextChildData != null)
                    {
                        levelData = Singleton<LevelDataManager>.Instance().GetData(nextChildData.mMapId);
                        if (levelData == null)
                            return;
                        if (!QuickMatchManager.Instance().GetCareerChildIsLock(nextChildData.mCareerLevel, nextChildData.mChildId))
                        {
                            challengeData = QuickMatchManager.Instance().QuickChanllengeForPage(nextChildData.mMatchType, nextChildData, levelData);
                            Singleton<RaceReadyManager>.Instance().SetChanllengeData(challengeData);
                            Singleton<GameCtrlManager>.Instance().AbortMatch();
                        }
                        else
                        {
                            if (PlayerRankerManager.Instance().IsTel())
                                CareerManager.Instance().PurchaseUnlockAllMap(1244);
                            else
                                CareerManager.Instance().PurchaseUnlockAllMap(10004);
                        }
                    }
                    else
                    {
                        // When quick match has no next race, a win pops one page and sets the main
                        // menu to open the free-match page. The match is aborted in both cases.
                        if (mIsWin)
                        {
                            Singleton<UiManager>.Instance().PopPrePage();
                            Singleton<GameCtrlManager>.Instance().GetDataMainMenu().SetOpenPage(typeof(UipFreeMatch));
                        }
                        Singleton<GameCtrlManager>.Instance().AbortMatch();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Aborts the match in every case except story mode with no last career child. Afterwards, if
    /// the tutorial is at step 11, this button press ends the mask set up in OnTutorialAction and
    /// moves the tutorial to step 12.
    /// </summary>
    private void DoBackToMainMenu()
    {
        CareerChildData childData = null;
        CareerChildData nextChildData = null;
        if (mStroyMode)
        {
            childData = CareerManager.Instance().GetLastCareerChildData();
            if (childData != null)
            {
                nextChildData = CareerManager.Instance().GetNextChildData(childData);
                if (nextChildData != null)
                {
                    Singleton<GameCtrlManager>.Instance().AbortMatch();
                }
                else
                {
                    Singleton<GameCtrlManager>.Instance().AbortMatch();
                }
            }
        }
        else
            Singleton<GameCtrlManager>.Instance().AbortMatch();
        if (11 == TutorialMaskManager.Instance().GetCurrStep())
        {
            TutorialMaskManager.Instance().GetUipTutorialMask().ClearGuestControl();
            TutorialMaskManager.Instance().GetUipTutorialMask().Hide();
            TutorialMaskManager.Instance().GoOnTutorial(12);
        }
    }

    /// <summary>
    /// Builds the toast from the locked-race message when the next race is locked. Story mode also
    /// appends message 1126 on a new line when a test drive is available. The toast text can
    /// therefore be empty or begin with a newline.
    /// </summary>
    private void ShowToast()
    {
        string toast = string.Empty;
        var childData = default(CareerChildData);
        var nextChildData = default(CareerChildData);
        if (mStroyMode)
        {
            childData = CareerManager.Instance().GetLastCareerChildData();
            if (childData != null)
            {
                nextChildData = CareerManager.Instance().GetNextChildData(childData);
                if (nextChildData != null)
                {
                    if (CareerManager.Instance().GetCareerChildIsLock(nextChildData.mCareerLevel, nextChildData.mChildId))
                        toast += GameMessageManager.Instance().GetString(CareerManager.MSG_LOCKED);
                }
            }
            if (TestDriveManager.Instance().GetCurrentCanTestDrive())
                toast += "\n" + GameMessageManager.Instance().GetString(1126);
        }
        else
        {
            childData = QuickMatchManager.Instance().GetLastCareerChildData();
            if (childData != null)
            {
                nextChildData = QuickMatchManager.Instance().GetNextChildData(childData);
                if (nextChildData != null)
                {
                    if (QuickMatchManager.Instance().GetCareerChildIsLock(nextChildData.mCareerLevel, nextChildData.mChildId))
                        toast += GameMessageManager.Instance().GetString(CareerManager.MSG_LOCKED);
                }
            }
        }
        SystemCaller.Instance().CreateToast(toast, 2, 1000);
    }

    /// <summary>
    /// Hides all three stars, then schedules the first starCnt of them to appear one by one,
    /// growing from scale 0 to 1. With 2 stars, star 1 appears at 0.5 s, star 2 at 1.0 s, and star
    /// 3 stays hidden. mGetStarList needs at least three entries.
    /// </summary>
    private void SetStarCount(uint starCnt)
    {
        for (int i = 1; i <= 3; i++)
        {
            var box = mGetStarList[i - 1];
            box.Hide();
            if (i <= starCnt)
            {
                box.SetPivotScale(0, 0);
                box.RunUiAction(UiSequence.Create(UiDelayTime.Create(mDelayTime * i), UiShow.Create(),
                    UiEaseElasticOut.Create(UiScaleTo.Create(mTestScaleTime, 1.0f),
                                            mTestScalePriod)));
            }
        }
    }

    /// <summary>
    /// Only clicks of type 0 trigger an action.
    /// </summary>
    public override void OnButtonClick(UiButton button, int type)
    {
        if (type == 0)
            DoButtonAction(button);
    }

    public virtual void UpdateRanker(G2C_TopList lisr)
    {
    }

    public virtual void UpdateWinnerList(G2C_WinnerList lisr)
    {
    }

    /// <summary>
    /// Opens the chest page once PlayerRankerManager reports that the code has been received.
    /// </summary>
    public virtual void GetIMSI(String str)
    {
        if (PlayerRankerManager.Instance().IsGetCode())
            ChestManager.Instance().ShowChestPage();
    }

    public virtual void UpdateRankerText(G2C_GetRankInfo info)
    {
    }

    public virtual void UpdateRankScore(int result)
    {
    }

    /// <summary>
    /// Runs only during the first game. Step 10 opens the talk page with message 1196 and passes 11
    /// to SetupPage. Step 11 masks the screen so that only the "MainMenu" control is exposed and
    /// points an arrow at it; DoBackToMainMenu handles that step when the button is pressed.
    /// </summary>
    public virtual void OnTutorialAction(int step)
    {
        if (PlayerInfoManager.Instance().GetIsFirstInGame())
            if (10 == step)
            {
                mTalkTutorial = (UipTutorial)Singleton<UiManager>.Instance().GetUiPage(typeof(UipTutorial));
                var str = GameMessageManager.Instance().GetString(1196);
                mTalkTutorial.SetupPage(str, 11);
            }
            else if (11 == step)
            {
                TutorialMaskManager.Instance().GetUipTutorialMask().AddGuestControl(GetControl("MainMenu"));
                TutorialMaskManager.Instance().GetUipTutorialMask().SetArrowPoint(GetControl("MainMenu"));
                TutorialMaskManager.Instance().GetUipTutorialMask().RefreshMask();
                TutorialMaskManager.Instance().GetUipTutorialMask().Show();
            }
    }

    /// <summary>
    /// After a double-reward purchase, the purchase button is shown again only if a double reward
    /// still cannot be used.
    /// </summary>
    public virtual void OnPurchaseDoubleReward(bool isFinished)
    {
        mBtnPurchase.SetVisible(!WalletManager.Instance().CanDoubleReward());
        if ((!mBtnOpenChest.IsVisible() && mBtnPurchase.IsVisible())
            || (mBtnOpenChest.IsVisible() && !mBtnPurchase.IsVisible()))
        {
            var button = (!mBtnOpenChest.IsVisible()) ? mBtnPurchase : mBtnOpenChest;
            if (button != null)
            {
            }
        }
    }

    /// <summary>
    /// Ends the current gift dispatch on a successful purchase. onPurchaseFailed does the same, so
    /// either outcome closes it.
    /// </summary>
    public virtual void onPurchaseSuccessed(int type)
    {
        GiftDispatcher.Instance().EndDispatchGift();
    }

    public virtual void onPurchaseFailed()
    {
        GiftDispatcher.Instance().EndDispatchGift();
    }

    /// <summary>
    /// Accepting a test drive restarts the race through DoRestart, so the tutorial check still
    /// applies.
    /// </summary>
    public virtual void AcceptTestDrive()
    {
        DoRestart();
    }

    /// <summary>
    /// After sharing, the reward badge hides once the share counts as done today.
    /// </summary>
    public virtual void OnFinishShare()
    {
        mWXReward.SetVisible(!ShareManager.Instance().isShareToday());
    }

    public override void Main()
    {
    }
}
