/*
 * Shows the end-of-race result page for a career race or a quick match: win or loss title, stars,
 * rank image, race and best times, and counters for gold and chests. A caller fills it through
 * ShowResult or ShowQuickResult, which set the mode and win flags, reset the counters and call
 * Show. OnShow picks the lose tip and the reward buttons and starts the animations named "Show".
 * When one of them ends, AnimCallBack sets mPlay and Tick counts the gold and chest numbers up
 * from 0 over mTotalTime. Clicks go through OnButtonClick to actions that use the career or the
 * quick-match manager according to mStroyMode.
 */
using System;
using UnityEngine;

[Serializable]
public class UipGoldResult : UiPage, IDoubleReward, IRanker
{
    public UiBox mBackGroundImage;
    public UiBox mRaceTimeText;
    public UiBox mBestTimeText;
    public UiBox mGoldGetText;
    public UiBox mPickChestText;
    public UiTimeCount mRaceTimeNum;
    public UiTimeCount mBestTimeNum;
    public UiNumber mGoldGet;
    public UiNumber mPickChest;
    public UiBox mItemBg;
    public UiBox mLeftItemBg;
    public UiBox mRightItemBg;
    public UiBox mWinTitle;
    public UiBox mLostTitle;
    public UiBox mNotFinish;
    public UiNumber mRank;
    public UiAnimLabel mLoseTips;
    public UiButton mBtnMainMenu;
    public UiBox mLine;
    public UiBox mLine2;
    /// <summary>
    /// The result methods set only the first three entries, so the array needs at least three;
    /// AnimCallBack walks its full length.
    /// </summary>
    public UiBox[] mGetStarList;
    public UiBox mChestBox;
    public UiAnimLabel mChestLabel;
    public UiBox mAmazingBox;
    public UiBox mDoubleBox;
    public UiToggleBox mBtnOpenChest;
    public UiToggleBox mBtnPurchase;
    /// <summary>
    /// Indexed by result: entry 3 for a loss, rank - 1 for a win, so at least four entries are
    /// needed.
    /// </summary>
    public Texture2D[] mAmazingTexture;
    /// <summary>
    /// True after the career ShowResult and false after ShowQuickResult; ShowResult(bool) leaves it
    /// as it was. The tip, toast and navigation code read it to choose between CareerManager and
    /// QuickMatchManager.
    /// </summary>
    private bool mStroyMode;
    private bool mIsWin;
    /// <summary>
    /// Length of the count-up in Tick, in the units of Tick's deltaTime; the constructor sets it to
    /// 1.
    /// </summary>
    private float mTotalTime;
    private float mTimePass;
    /// <summary>
    /// Gates the count-up in Tick: OnShow clears it and the end of the "Show" animation sets it.
    /// </summary>
    private bool mPlay;
    /// <summary>
    /// Count-up targets, stored unsigned and cast to int before interpolation.
    /// </summary>
    private uint mGetMoneyCount;
    private uint mGetChestCount;

    public UipGoldResult()
    {
        mTotalTime = 1f;
    }

    public override void CreateChild()
    {
        AddControl(mBackGroundImage);
        AddControl(mItemBg);
        AddControl(mLeftItemBg);
        AddControl(mRightItemBg);
        AddControl(mWinTitle);
        AddControl(mLostTitle);
        AddControl(mLine);
        AddControl(mLine2);
        AddControl(mBtnMainMenu);
        AddControl(mRank);
        AddControl(mNotFinish);
        AddControl(mGetStarList);
        AddControl(mLoseTips);
        AddControl(mChestBox);
        AddControl(mChestLabel);
        AddControl(mAmazingBox);
        AddControl(mDoubleBox);
        AddControl(mBtnOpenChest);
        AddControl(mBtnPurchase);
        AddControl(mRaceTimeText);
        AddControl(mBestTimeText);
        AddControl(mGoldGetText);
        AddControl(mPickChestText);
        AddControl(mRaceTimeNum);
        AddControl(mBestTimeNum);
        AddControl(mGoldGet);
        AddControl(mPickChest);
    }

    protected override void OnShow()
    {
        // Both animations carry the name "Show", which AnimCallBack matches to start the counters
        // and the star effects.
        Singleton<UiPageAnimationManager>.Instance().AnimPageFadeIn(this, "Show", UiPageAnimationManager.EaseType.linear);
        Singleton<UiPageAnimationManager>.Instance().AnimScalePopup(this, "Show", UiPageAnimationManager.EaseType.easeInQuad, UiPageAnimationManager.EaseType.easeOutQuad, 80, 60, 30, 30, 0.2f, 0.2f);
        mBackGroundImage.SetTexture(Singleton<UiManager>.Instance().GetBlackTexture());
        // The gold and chest counters count up afresh once this showing's animation ends.
        mPlay = false;
        mTimePass = 0;

        if (!mIsWin)
        {
            if (mStroyMode)
            {
                // In career mode the text is replaced only for one career child; in every other
                // case mLoseTips keeps the text it already had.
                RemindLoseTip();
            }
            else
            {
                mLoseTips.SetText(HelpTipsManager.Instance().GetLoseTips());
            }

            mLoseTips.Show();
        }
        else
        {
            mLoseTips.Hide();
        }

        // Open-chest is always visible at this point, so the centering test below passes exactly
        // when the purchase button is hidden, that is when CanDoubleReward is true; mDoubleBox
        // takes the opposite visibility.
        mBtnOpenChest.SetVisible(true);
        mBtnPurchase.SetVisible(!WalletManager.Instance().CanDoubleReward());
        mDoubleBox.SetVisible(WalletManager.Instance().CanDoubleReward());

        // True when exactly one of the two buttons is visible; that button is moved to the
        // horizontal center. Example: a page width of 800 and a button width of 200 give X = 300.
        if ((!mBtnOpenChest.IsVisible()) && mBtnPurchase.IsVisible() || mBtnOpenChest.IsVisible() && (!mBtnPurchase.IsVisible()))
        {
            UiControl centerButton = (!mBtnOpenChest.IsVisible()) ? mBtnPurchase : mBtnOpenChest;

            if (centerButton != null)
            {
                centerButton.SetX((GetWidth() - centerButton.GetWidth()) / 2);
            }
        }

        // Registered here and removed again in OnHide, so notices from both managers arrive only
        // between a show and the next hide.
        PlayerRankerManager.Instance().RegisterNotify(this);
        PrivilegeManager.Instance().RegisterNotify(this);
    }

    public override void OnHide()
    {
        PlayerRankerManager.Instance().UnRegisterNotify(this);
        PrivilegeManager.Instance().UnRegisterNotify(this);
    }

    public virtual void ShowContinueButton()
    {
    }

    public override void AnimCallBack(UiPageAnimationManager.AnimInfo animInfo)
    {
        // Only the animations named "Show" in OnShow reach this branch.
        if (animInfo.mAnimName == "Show")
        {
            mPlay = true;

            for (int i = 0; i < mGetStarList.Length; i++)
            {
                mGetStarList[i].PlayScaleAnim();
            }

            mAmazingBox.PlayScaleAnim();
            mAmazingBox.PlayFadeAnim();

            if (mIsWin)
            {
                // A chest pops only on a win, matching the chest box that the result methods show
                // only on a win.
                ChestManager.Instance().PopChest();
            }
        }
    }

    public override void Tick(float deltaTime)
    {
        if (mPlay)
        {
            mTimePass += deltaTime;
            int value;
            // Mathf.Lerp clamps its fraction to 0..1, so each counter stops at its target once
            // mTimePass reaches mTotalTime. Example: 500 gold with mTotalTime 1 shows 125 after
            // 0.25 and 500 from 1 on, with the int cast truncating.
            value = (int)Mathf.Lerp(0, (int)mGetMoneyCount, mTimePass / mTotalTime);
            mGoldGet.SetCurValue(value);
            value = (int)Mathf.Lerp(0, (int)mGetChestCount, mTimePass / mTotalTime);
            mPickChest.SetCurValue(value);
        }
    }

    /// <summary>
    /// Fills the page for a quick match. It sets the mode and win flags ahead of the Show call, and
    /// OnShow reads them; mRank is not set here.
    /// </summary>
    public virtual void ShowQuickResult(bool isWin, bool newRecord, float time, int rank, int getChest, int getMoney, float bestTime)
    {
        mStroyMode = false;
        mIsWin = isWin;

        if (isWin)
        {
            mWinTitle.Show();
            mLostTitle.Hide();
            // Every win adds one chest through PlayerInfoManager.
            PlayerInfoManager.Instance().ChestAddition(1);
            mChestBox.Show();
            mChestLabel.Show();
            mNotFinish.Hide();
        }
        else
        {
            mLostTitle.Show();
            mWinTitle.Hide();
            mChestBox.Hide();
            mChestLabel.Hide();
            mNotFinish.Show();
        }

        int starCount = 0;

        // Rank 1 gives 3 stars, rank 2 gives 2 and rank 3 gives 1; a loss or any rank above 3
        // gives none.
        if (rank <= 3)
        {
            starCount = (!isWin) ? 0 : (3 - rank + 1);
        }

        // A loss uses texture 3, and a win uses rank - 1, so a win at rank 2 picks texture 1.
        mAmazingBox.SetTexture(mAmazingTexture[(!isWin) ? 3 : (rank - 1)]);

        for (int i = 1; i <= 3; i++)
        {
            if (i <= starCount)
            {
                mGetStarList[i - 1].Show();
            }
            else
            {
                mGetStarList[i - 1].Hide();
            }
        }

        // In quick mode the career child comes from QuickMatchManager, and the same record is
        // later passed to CheckCarBag.
        CareerChildData careerChild = QuickMatchManager.Instance().GetLastCareerChildData();

        // A first place brings up the toast unless the child id is 9.
        if (careerChild != null && 1 == rank && careerChild.mChildId != 9)
        {
            ShowToast();
        }

        // Targets for the count-up in Tick; the displayed values are set to 0 here and stay there
        // until the "Show" animation ends.
        mGetMoneyCount = (uint)getMoney;
        mGetChestCount = (uint)getChest;
        mPickChest.SetCurValue(0);
        mGoldGet.SetCurValue(0);
        mRaceTimeNum.SetTime(time);
        mBestTimeNum.SetTime(bestTime);
        Show();
        QuickMatchManager.Instance().CheckCarBag(careerChild, mIsWin);
    }

    /// <summary>
    /// Fills the page for a career race; a career result carries no chest count.
    /// </summary>
    public virtual void ShowResult(bool isWin, bool newRecord, float time, int rank, int getMoney, float bestTime)
    {
        mStroyMode = true;
        mIsWin = isWin;
        // A career result carries no chest count, so the chest count-up stays at 0.
        mGetChestCount = 0;
        mGetMoneyCount = (uint)getMoney;

        if (isWin)
        {
            mWinTitle.Show();
            mLostTitle.Hide();
            PlayerInfoManager.Instance().ChestAddition(1);
            mChestBox.Show();
            mChestLabel.Show();
            mNotFinish.Hide();
        }
        else
        {
            mLostTitle.Show();
            mWinTitle.Hide();
            mChestBox.Hide();
            mChestLabel.Hide();
            mNotFinish.Show();
        }

        int starCount = 0;

        if (rank <= 3)
        {
            starCount = (!isWin) ? 0 : (3 - rank + 1);
        }

        mAmazingBox.SetTexture(mAmazingTexture[(!isWin) ? 3 : (rank - 1)]);

        for (int i = 1; i <= 3; i++)
        {
            if (i <= starCount)
            {
                mGetStarList[i - 1].Show();
            }
            else
            {
                mGetStarList[i - 1].Hide();
            }
        }

        // In career mode the career child comes from CareerManager and feeds the lose report, the
        // toast test, CheckCarBag and the test-drive calls below.
        CareerChildData careerChild = CareerManager.Instance().GetLastCareerChildData();

        // A loss on a level-1 career child is reported to CareerManager by child id.
        if (careerChild != null && 1 == careerChild.mCareerLevel && !isWin)
        {
            CareerManager.Instance().UpdateLoseFirstGame(careerChild.mChildId);
        }

        if (1 == rank && careerChild != null)
        {
            // A first place brings up the toast unless the child is at career level 4 with match
            // type 4.
            if (!(careerChild.mCareerLevel == 4 && careerChild.mMatchType == 4))
            {
                ShowToast();
            }
        }

        // Only the career result writes the rank number.
        mRank.SetCurValue(rank);
        mGoldGet.SetCurValue(0);
        mPickChest.SetCurValue(0);
        mRaceTimeNum.SetTime(time);
        mBestTimeNum.SetTime(bestTime);
        Show();
        CareerManager.Instance().CheckCarBag(careerChild, mIsWin);

        // Test-drive detection starts only after a loss; ResetTestDrive then runs in every case,
        // after BeginDetect.
        if (!isWin)
        {
            TestDriveManager.Instance().BeginDetect(careerChild);
        }

        TestDriveManager.Instance().ResetTestDrive();
    }

    /// <summary>
    /// Sets only the titles before Show; mIsWin, mStroyMode, the counters and the stars keep what
    /// an earlier call left, and OnShow reads the two flags.
    /// </summary>
    public virtual void ShowResult(bool isWin)
    {
        if (isWin)
        {
            mWinTitle.Show();
            mLostTitle.Hide();
        }
        else
        {
            mLostTitle.Show();
            mWinTitle.Hide();
        }

        Show();
    }

    private void RemindLoseTip()
    {
        if (mStroyMode && (!mIsWin))
        {
            CareerChildData careerChild = CareerManager.Instance().GetLastCareerChildData();

            // Only career level 1, child 2 gets its own lose message.
            if (careerChild != null && 1 == careerChild.mCareerLevel && 2 == careerChild.mChildId)
            {
                mLoseTips.SetText(GameMessageManager.Instance().GetString(1108));
            }
        }
    }

    /// <summary>
    /// The result is always false.
    /// </summary>
    private bool DoButtonAction(UiControl button)
    {
        // Compares by reference against the three button fields; any other button does nothing.
        if (button == mBtnMainMenu)
        {
            DoBackToMainMenu();
        }
        else if (button == mBtnOpenChest)
        {
            DoOpenChest();
        }
        else if (button == mBtnPurchase)
        {
            DoPurchase();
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

    private void DoRestart()
    {
        // In tutorial mode a toast is shown in place of the restart.
        if (EGameCtrlMode.Tutorial == Singleton<GameCtrlManager>.Instance().GetCurMode())
        {
            RemindTutorial(GameMessageManager.Instance().GetString(1109));
        }
        else
        {
            Singleton<GameCtrlManager>.Instance().RestartMatch();
        }
    }

    private void RemindTutorial(string str)
    {
        SystemCaller.Instance().CreateToast(str);
    }

    private void DoNext()
    {
        // Tutorial mode ends the match. Otherwise the next child comes from the manager that
        // mStroyMode selects, and with no last child nothing happens.
        if (EGameCtrlMode.Tutorial == Singleton<GameCtrlManager>.Instance().GetCurMode())
        {
            Singleton<GameCtrlManager>.Instance().AbortMatch();
        }
        else
        {
            CareerChildData lastChild = null;
            CareerChildData nextChild = null;
            LevelData levelData = null;

            if (mStroyMode)
            {
                lastChild = CareerManager.Instance().GetLastCareerChildData();

                if (lastChild != null)
                {
                    nextChild = CareerManager.Instance().GetNextChildData(lastChild);

                    if (nextChild != null)
                    {
                        levelData = Singleton<LevelDataManager>.Instance().GetData(nextChild.mMapId);

                        // With no level data for the next map the method returns without aborting,
                        // so the page stays as it is.
                        if (levelData == null)
                        {
                            return;
                        }

                        // An unlocked next child starts its race at once; a locked one aborts the
                        // match and shows the unlock reminder.
                        if (!CareerManager.Instance().GetCareerChildIsLock(nextChild.mCareerLevel, nextChild.mChildId))
                        {
                            CareerManager.Instance().CareerChanllenge(nextChild.mMatchType, nextChild, levelData);
                        }
                        else
                        {
                            Singleton<GameCtrlManager>.Instance().AbortMatch();
                            CareerManager.Instance().RemindUnlock();
                        }
                    }
                    else
                    {
                        // When there is no next child, the match is aborted.
                        Singleton<GameCtrlManager>.Instance().AbortMatch();
                    }
                }
            }
            else
            {
                lastChild = QuickMatchManager.Instance().GetLastCareerChildData();

                if (lastChild != null)
                {
                    nextChild = QuickMatchManager.Instance().GetNextChildData(lastChild);

                    if (nextChild != null)
                    {
                        levelData = Singleton<LevelDataManager>.Instance().GetData(nextChild.mMapId);

                        if (levelData == null)
                        {
                            return;
                        }

                        if (!QuickMatchManager.Instance().GetCareerChildIsLock(nextChild.mCareerLevel, nextChild.mChildId))
                        {
                            QuickMatchManager.Instance().QuickChanllenge(nextChild.mMatchType, nextChild, levelData);
                        }
                        else
                        {
                            Singleton<GameCtrlManager>.Instance().AbortMatch();
                            QuickMatchManager.Instance().RemindUnlock();
                        }
                    }
                    else
                    {
                        Singleton<GameCtrlManager>.Instance().AbortMatch();
                    }
                }
            }
        }
    }

    private void DoBackToMainMenu()
    {
        // Both branches of the next-child test abort the match, so that lookup does not change the
        // outcome; in story mode the abort only happens when a last child is found.
        CareerChildData lastChild = null;
        CareerChildData nextChild = null;

        if (mStroyMode)
        {
            lastChild = CareerManager.Instance().GetLastCareerChildData();

            if (lastChild != null)
            {
                nextChild = CareerManager.Instance().GetNextChildData(lastChild);

                if (nextChild != null)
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
        {
            Singleton<GameCtrlManager>.Instance().AbortMatch();
        }
    }

    private void ShowToast()
    {
        // Built by appending: if the next child is unlocked but a test drive is possible, the text
        // begins with the newline.
        string message = string.Empty;
        CareerChildData lastChild = null;
        CareerChildData nextChild = null;

        if (mStroyMode)
        {
            lastChild = CareerManager.Instance().GetLastCareerChildData();

            if (lastChild != null)
            {
                nextChild = CareerManager.Instance().GetNextChildData(lastChild);

                if (nextChild != null)
                {
                    if (CareerManager.Instance().GetCareerChildIsLock(nextChild.mCareerLevel, nextChild.mChildId))
                    {
                        message += GameMessageManager.Instance().GetString(CareerManager.MSG_LOCKED);
                    }
                }
            }

            // Only career mode adds the test-drive line.
            if (TestDriveManager.Instance().GetCurrentCanTestDrive())
            {
                message += "\n" + GameMessageManager.Instance().GetString(1126);
            }
        }
        else
        {
            lastChild = QuickMatchManager.Instance().GetLastCareerChildData();

            if (lastChild != null)
            {
                nextChild = QuickMatchManager.Instance().GetNextChildData(lastChild);

                if (nextChild != null)
                {
                    if (QuickMatchManager.Instance().GetCareerChildIsLock(nextChild.mCareerLevel, nextChild.mChildId))
                    {
                        message += GameMessageManager.Instance().GetString(CareerManager.MSG_LOCKED);
                    }
                }
            }
        }

        SystemCaller.Instance().CreateToast(message, 2, 1000);
    }
    public override void OnButtonClick(UiButton button, int type)
    {
        // Only clicks of type 0 run an action; the result of DoButtonAction is ignored.
        if (type == 0)
        {
            DoButtonAction(button);
        }
    }

    public virtual void UpdateRanker(G2C_TopList lisr)
    {
    }

    public virtual void UpdateWinnerList(G2C_WinnerList lisr)
    {
    }

    public virtual void GetIMSI(string str)
    {
        // The chest page opens only when PlayerRankerManager reports that the code has been got.
        if (PlayerRankerManager.Instance().IsGetCode())
        {
            ChestManager.Instance().ShowChestPage();
        }
    }

    public virtual void UpdateRankerText(G2C_GetRankInfo info)
    {
    }

    public virtual void UpdateRankScore(int result)
    {
    }

    public virtual void OnPurchaseDoubleReward(bool isFinished)
    {
        // Recomputes only the purchase button's visibility and then repeats the centering from
        // OnShow; mDoubleBox is not updated here.
        mBtnPurchase.SetVisible(!WalletManager.Instance().CanDoubleReward());

        if ((!mBtnOpenChest.IsVisible()) && mBtnPurchase.IsVisible() || mBtnOpenChest.IsVisible() && (!mBtnPurchase.IsVisible()))
        {
            UiControl centerButton = (!mBtnOpenChest.IsVisible()) ? mBtnPurchase : mBtnOpenChest;

            if (centerButton != null)
            {
                centerButton.SetX((GetWidth() - centerButton.GetWidth()) / 2);
            }
        }
    }

    public override void Main()
    {
    }
}
