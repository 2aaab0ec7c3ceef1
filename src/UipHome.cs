/*
 * Drives the home screen. On show it subscribes to player, achievement, task and chest
 * notifications, fills the chest, raid-tip and gift indicators, shows the selected car with the
 * current character if that car is owned, continues the first-game tutorial and slides the three
 * pads into place. Button clicks go through DoButtonAction, which either hides this page and asks
 * the UI manager for the next page by name, or starts a purchase, gift or popup flow. While the
 * page is registered, manager callbacks refresh the badge counts; OnHide drops the subscriptions
 * and releases the car view.
 */
using System;
using UnityEngine;

[Serializable]
public class UipHome : UiPageIReadyGo, IAchievement, IChest, ITask, IWallet, IPropertyUpdate, IOwnCar, ITutorial, IPageHideCallback
{
    /// <summary>
    /// Static, so it is shared by every instance: the welcome sound plays on the first OnShow that
    /// gets that far in the process, and never again after that.
    /// </summary>
    private static bool mFirstHome = true;

    public UiBox mUiBg;

    public UiButton mNewPlayerGiftBtn;

    public UiButton mCarGiftBtn;

    public UiButton mHighCarGiftBtn;

    public UiButton mItemGiftBtn;

    public UiButton mRoleGiftBtn;

    public UiButton mChargeGiftBtn;

    public UiButton mPromoteBtn;

    public HomeLeftPad mLeftPad;

    public HomeRightPad mRightPad;

    public HomeBottomPad mBottomPad;

    public UiBox mRaidBg;

    public UiLabel mRaidTip;

    public UiViewportBox mCarView;

    /// <summary>
    /// Filled on each show from the craft data manager; in the code here it is only checked for
    /// null.
    /// </summary>
    private CraftData[] mCraftDataList;

    /// <summary>
    /// Car id read from the garage on show; 0 is treated as "no selection" and cuts OnShow short.
    /// </summary>
    private int mSelecetCarId;

    /// <summary>
    /// Tutorial talk page fetched from the UI manager at steps 12 and 18, then given the text and
    /// the step that follows.
    /// </summary>
    private UipTutorial mTalkTutorial;

    private bool mTestFalse;

    public UipHome()
    {
    }

    public override void CreateChild()
    {
        // Order of registration follows the listed order: background, car viewport, raid tip, then
        // the left, right and bottom pads.
        AddControl(mUiBg);
        AddControl(mCarView);
        AddControl(mRaidBg);
        AddControl(mRaidTip);
        AddControl(mLeftPad);
        AddControl(mRightPad);
        AddControl(mBottomPad);
    }

    protected override void Init()
    {
    }

    public virtual void OnChangeCarCount(int curValue)
    {
    }

    public override void OnButtonClick(UiButton button, int type)
    {
        // Only type 0 clicks are dispatched; any other type is ignored.
        if (type == 0)
        {
            DoButtonAction(button);
        }
    }

    protected override void OnShow()
    {
        // Pops gift bag messages and subscribes before any early return below, so the refreshes
        // and callbacks still run when car data or the selected car is missing.
        Singleton<PopMessageManager>.Instance().PopGiftBag();
        PlayerInfoManager.Instance().RegisterNotify(this);
        AchievementManager.Instance().RegisterNotify(this);
        TaskManager.Instance().RegisterNotify(this);
        ChestManager.Instance().RegisterNotify(this);
        // Refreshes the chest, raid tip and gift list from current manager state, because values
        // may have changed while the page was hidden.
        ReFlashChest();
        ReFlashRaidTip();
        ReFlashGiftList();
        mCraftDataList = Singleton<CraftDataManager>.Instance().GetAllData();
        // A null craft list or a selected car id of 0 logs an error and returns, which also skips
        // the car view, badge counts, tutorial, pad animation and welcome sound.
        if (mCraftDataList == null)
        {
            Debug.LogError("Missing CarData");
            return;
        }
        mSelecetCarId = GarageManager.Instance().GetSelectedCarId();
        if (mSelecetCarId == 0)
        {
            Debug.LogError("Missing SelectedCar");
            return;
        }
        // Stays 0 when there is no current character, and 0 is passed to the viewport as is.
        int characterID = 0;
        Character curCharacter = CharacterManager.Instance().GetCurCharacter();
        if (curCharacter != null)
        {
            characterID = (int) curCharacter.GetCharacterID();
        }
        // The car and driver are drawn only for a bought car; otherwise the whole viewport is
        // hidden.
        if (GarageManager.Instance().IsBuyCar(mSelecetCarId))
        {
            mCarView.Show();
            mCarView.ShowCraft(mSelecetCarId);
            mCarView.ShowCharacter(characterID);
            mCarView.PlayCharacterAnim(ECharacterAnimType.Drive);
        }
        else
        {
            mCarView.Hide();
        }
        if (CareerManager.Instance().IsNeedRemindFinish())
        {
            CareerManager.Instance().RemindFirstFinish();
        }
        // Each badge shows the count of entries that can be accepted and is hidden at 0; for
        // example, 3 achievements set the text "3" and show both label and background.
        int cnt = (int)AchievementManager.Instance().GetCanAcceptCnt();
        mLeftPad.mAchievementCount.SetText(cnt.ToString());
        mLeftPad.mAchievementCount.SetVisible(cnt > 0);
        mLeftPad.mAchievementCountBg.SetVisible(cnt > 0);
        cnt = (int)TaskManager.Instance().GetCanAcceptCnt();
        mLeftPad.mMissionCount.SetText(cnt.ToString());
        mLeftPad.mMissionCount.SetVisible(cnt > 0);
        mLeftPad.mMissionCountBg.SetVisible(cnt > 0);
        // Tutorial hooks only apply during the first game; this page registers for tutorial steps
        // so OnTutorialAction can answer them.
        if (PlayerInfoManager.Instance().GetIsFirstInGame())
        {
            TutorialMaskManager.Instance().RegisterNotify(this);
            // At step 12 a talk page opens, and the text depends on IsTel; SetupPage passes 13 as
            // the next step, which OnTutorialAction then answers by highlighting the car shop
            // control.
            if (12 == TutorialMaskManager.Instance().GetCurrStep())
            {
                mTalkTutorial = (UipTutorial) Singleton<UiManager>.Instance().GetUiPage(typeof(UipTutorial));
                string showStr = string.Empty;
                if (PlayerRankerManager.Instance().IsTel())
                {
                    showStr = GameMessageManager.Instance().GetString(1241);
                }
                else
                {
                    showStr = GameMessageManager.Instance().GetString(1176);
                }
                mTalkTutorial.SetupPage(showStr, 13);
            }
        }
        // Each pad starts transparent and off its resting place (left pad 200 to the left, right
        // pad 300 to the right, bottom pad 200 down), then moves back to (0,0) over 1 second while
        // fading in over 0.8 seconds, both wrapped in an elastic ease-out that is given 0.35.
        mLeftPad.SetAlpha(0f);
        mLeftPad.SetX(-200f);
        mLeftPad.RunUiAction(UiEaseElasticOut.Create(UiSpawn.Create(new UiIntervalAction[2]
        {
            UiMoveTo.Create(1f, new Vector2(0f, 0f)),
            UiFadeIn.Create(0.8f)
        }), 0.35f));
        mRightPad.SetAlpha(0f);
        mRightPad.SetX(300f);
        mRightPad.RunUiAction(UiEaseElasticOut.Create(UiSpawn.Create(new UiIntervalAction[2]
        {
            UiMoveTo.Create(1f, new Vector2(0f, 0f)),
            UiFadeIn.Create(0.8f)
        }), 0.35f));
        mBottomPad.SetAlpha(0f);
        mBottomPad.SetY(200f);
        mBottomPad.RunUiAction(UiEaseElasticOut.Create(UiSpawn.Create(new UiIntervalAction[2]
        {
            UiMoveTo.Create(1f, new Vector2(0f, 0f)),
            UiFadeIn.Create(0.8f)
        }), 0.35f));
        if (mFirstHome)
        {
            Singleton<SoundManager>.Instance().PlaySound(ESndGameSound.Home_Welcome);
            mFirstHome = false;
        }
    }

    public override void OnHide()
    {
        // Unsubscribes from every manager OnShow registered with, plus the wallet and garage
        // managers; the gift buttons are removed from the list because ReFlashGiftList adds them
        // again on the next show.
        PlayerInfoManager.Instance().UnRegisterNotify(this);
        WalletManager.Instance().UnRegisterNotify(this);
        GarageManager.Instance().UnRegisterNotify(this);
        AchievementManager.Instance().UnRegisterNotify(this);
        TaskManager.Instance().UnRegisterNotify(this);
        ChestManager.Instance().UnRegisterNotify(this);
        mRightPad.mGiftList.DelAllControl();
        // Release is used when hiding, while OnPageDestroy calls Destroy on the same viewport.
        mCarView.Release();
    }

    public virtual void ReFlashGiftList()
    {
        // Rebuilt from an empty list each time, so calling this again does not add duplicates.
        mRightPad.mGiftList.DelAllControl();
        // The new-player button is never added during the first game, even if the spring bag is
        // available.
        if (!PlayerInfoManager.Instance().GetIsFirstInGame() && PlayerInfoManager.Instance().IsSpringBag())
        {
            mRightPad.mGiftList.AddControl(mNewPlayerGiftBtn);
        }
        if (PlayerInfoManager.Instance().IsHighCarBag())
        {
            mRightPad.mGiftList.AddControl(mCarGiftBtn);
        }
        if (PlayerInfoManager.Instance().IsItemBag())
        {
            mRightPad.mGiftList.AddControl(mItemGiftBtn);
        }
        if (PlayerInfoManager.Instance().IsHighCarBag2())
        {
            mRightPad.mGiftList.AddControl(mHighCarGiftBtn);
        }
        if (PlayerInfoManager.Instance().IsRoleBag())
        {
            mRightPad.mGiftList.AddControl(mRoleGiftBtn);
        }
        // The charge and promote buttons are always added, last, whatever bags are available.
        mRightPad.mGiftList.AddControl(mChargeGiftBtn);
        mRightPad.mGiftList.AddControl(mPromoteBtn);
        // The bottom background is sized to the list, capped at mBotBgMaxHeight. Example: list
        // 500, max 400, offset 20 gives a visible background 420 high; a capped height of 20 or
        // less hides it.
        mRightPad.mGiftList.AutoCaclContainRect();
        float height = mRightPad.mGiftList.GetContainRect().height;
        height = Mathf.Min(height, mRightPad.mBotBgMaxHeight);
        mRightPad.mBotBg2.SetVisible(height > mRightPad.mBotBgOffset);
        mRightPad.mBotBg2.SetHeight(height + mRightPad.mBotBgOffset);
    }

    public virtual void ReFlashChest()
    {
        // Both the count label and its background are hidden when the chest count is 0.
        int chestCount = (int)PlayerInfoManager.Instance().GetChestCount();
        mLeftPad.mChestCount.SetText(chestCount.ToString());
        mLeftPad.mChestBg.SetVisible(chestCount > 0);
        mLeftPad.mChestCount.SetVisible(chestCount > 0);
    }

    public virtual void ReFlashRaidTip()
    {
        // The background and the label both follow the same HomeManager flag, which ShowRaid
        // clears.
        mRaidBg.SetVisible(HomeManager.Instance().IsShowRaidTip());
        mRaidTip.SetVisible(HomeManager.Instance().IsShowRaidTip());
    }

    public virtual void OnChangeProperty(int propType, int count)
    {
        // Only property type 5 is handled, and only the chest label text changes; the badge
        // visibility set by ReFlashChest stays as it was.
        if (propType == 5)
        {
            mLeftPad.mChestCount.SetText(count.ToString());
        }
    }

    public override void Tick(float deltaTime)
    {
    }

    private void DoButtonAction(UiButton button)
    {
        // Buttons are matched by reference in a fixed order; the first match runs its action and
        // returns.
        if (button == mBottomPad.mGarageBtn)
        {
            ShowGarage();
            return;
        }
        if (button == mBottomPad.mDriverBtn)
        {
            ShowCharacter();
            return;
        }
        if (button == mBottomPad.mRaidBtn)
        {
            ShowRaid();
            return;
        }
        if (button == mBottomPad.mStationsBtn)
        {
            ShowStations();
            return;
        }
        if (button == mBottomPad.mFreeModeBtn)
        {
            ShowFreeMode();
            return;
        }
        if (button == mBottomPad.mCareerBtn)
        {
            openStoryMenu();
            return;
        }
        if (button == mLeftPad.mChest)
        {
            ChestManager.Instance().ShowChestPage();
            return;
        }
        if (button == mNewPlayerGiftBtn)
        {
            PlayerInfoManager.Instance().ShowSBInGarage();
            return;
        }
        if (button == mCarGiftBtn)
        {
            // Each gift button checks again that its bag is still available, so a stale button
            // does nothing. With no-confirm set for the product, the order is placed at once with
            // false; otherwise the confirmation or info page opens.
            if (PlayerInfoManager.Instance().IsHighCarBag())
            {
                if (CheatManager.Instance().IsNoConfirm(PlayerInfoManager.PRODUCT_CAR_BAG))
                {
                    PlayerInfoManager.Instance().OrderCarBag(false);
                }
                else
                {
                    PlayerInfoManager.Instance().ShowCarPage();
                }
            }
            return;
        }
        if (button == mHighCarGiftBtn)
        {
            if (PlayerInfoManager.Instance().IsHighCarBag2())
            {
                if (CheatManager.Instance().IsNoConfirm(PlayerInfoManager.PRODUCT_HIGH_CAR_BAG))
                {
                    PlayerInfoManager.Instance().OrderHighCarBag(false);
                }
                else
                {
                    PlayerInfoManager.Instance().ShowHighCarPage();
                }
            }
            return;
        }
        if (button == mItemGiftBtn)
        {
            if (PlayerInfoManager.Instance().IsItemBag())
            {
                if (CheatManager.Instance().IsNoConfirm(PlayerInfoManager.PRODUCT_ITEM_BAG))
                {
                    PlayerInfoManager.Instance().OrderItemBag(false);
                }
                else
                {
                    PlayerInfoManager.Instance().RemindItemBag();
                }
            }
            return;
        }
        if (button == mRoleGiftBtn)
        {
            if (PlayerInfoManager.Instance().IsRoleBag())
            {
                if (CheatManager.Instance().IsNoConfirm(PlayerInfoManager.PRODUCT_ROLE_BAG))
                {
                    PlayerInfoManager.Instance().OrderRoleBag(false);
                }
                else
                {
                    PlayerInfoManager.Instance().ShowGiftRoleBagPage();
                }
            }
            return;
        }
        if (button == mChargeGiftBtn)
        {
            PurchaseManager.Instance().ShowPrivilege();
            return;
        }
        if (button == mPromoteBtn)
        {
            GamePusherManager.Instance().GameShowPushUnit();
            return;
        }
        if (button == mLeftPad.mAchievementBtn)
        {
            // When the achievement system is disabled, a warning dialog built from message ids
            // opens instead of the page.
            if (AchievementManager.Instance().IsAchivSysDisable())
            {
                CallSysDialog callSysDialog = new CallSysDialog();
                callSysDialog.mTitle = GameMessageManager.Instance().GetString(1132);
                callSysDialog.mOKText = GameMessageManager.Instance().GetString(1020);
                callSysDialog.mText = GameMessageManager.Instance().GetString(1207);
                SystemCaller.Instance().CreateWarningDialog(callSysDialog);
            }
            else
            {
                UipAchievement uipAchievement = Singleton<UiManager>.Instance().GetUiPage(typeof(UipAchievement)) as UipAchievement;
                if (uipAchievement)
                {
                    // The car view is hidden before the achievement page opens; this page is
                    // passed as the hide callback, and OnPageHidden shows the car view again when
                    // that page closes.
                    mCarView.Hide();
                    uipAchievement.ShowWithCallback(this);
                }
            }
            return;
        }
        if (button == mLeftPad.mMissionBtn)
        {
            // The missions button shows the same kind of warning with a different text id; unlike
            // the achievement path, the car view stays visible when the task page opens modally.
            if (TaskManager.Instance().IsTaskSysDisable())
            {
                CallSysDialog callSysDialog = new CallSysDialog();
                callSysDialog.mTitle = GameMessageManager.Instance().GetString(1132);
                callSysDialog.mOKText = GameMessageManager.Instance().GetString(1020);
                callSysDialog.mText = GameMessageManager.Instance().GetString(1208);
                SystemCaller.Instance().CreateWarningDialog(callSysDialog);
                return;
            }
            UipTask uipTask = Singleton<UiManager>.Instance().GetUiPage(typeof(UipTask)) as UipTask;
            if (uipTask)
            {
                uipTask.ShowModal();
            }
        }
        else if (button == mRightPad.mActiveExchangeBtn)
        {
            UipActiveExchange uipActiveExchange = (UipActiveExchange) Singleton<UiManager>.Instance().GetUiPage(typeof(UipActiveExchange));
            // The exchange page is set up only when it is not already visible, so a second click
            // does nothing.
            if (uipActiveExchange && !uipActiveExchange.IsVisible())
            {
                uipActiveExchange.SetupPage(string.Empty);
            }
        }
    }

    private void openStoryMenu()
    {
        // Unlike the other navigation methods, this one asks for the next page before hiding
        // itself.
        Singleton<UiManager>.Instance().ShowNextPage(GetType(), "UipStory");
        Hide();
        // When the first-game tutorial mask is showing step 19, leaving for the story page clears
        // the highlighted control, hides the mask and moves on to step 20.
        if (PlayerInfoManager.Instance().GetIsFirstInGame() && TutorialMaskManager.Instance().GetUipTutorialMask().IsVisible() && TutorialMaskManager.Instance().GetCurrStep() == 19)
        {
            TutorialMaskManager.Instance().GetUipTutorialMask().ClearGuestControl();
            TutorialMaskManager.Instance().GetUipTutorialMask().Hide();
            TutorialMaskManager.Instance().GoOnTutorial(20);
        }
    }

    public virtual void ShowGarage()
    {
        ShowGarage(null);
    }

    public virtual void ShowGarage(string msg)
    {
        // Hides this page and then asks the UI manager for the car shop page by name; msg is not
        // used here.
        Hide();
        Singleton<UiManager>.Instance().ShowNextPage(GetType(), "UipCarShop");
        // Leaving during tutorial step 13, while the mask points at the car shop, clears the mask
        // and moves on to step 14.
        if (PlayerInfoManager.Instance().GetIsFirstInGame() && TutorialMaskManager.Instance().GetUipTutorialMask().IsVisible() && TutorialMaskManager.Instance().GetCurrStep() == 13)
        {
            TutorialMaskManager.Instance().GetUipTutorialMask().ClearGuestControl();
            TutorialMaskManager.Instance().GetUipTutorialMask().Hide();
            TutorialMaskManager.Instance().GoOnTutorial(14);
        }
    }

    public virtual void ShowRaid()
    {
        // Clearing the flag before leaving means ReFlashRaidTip hides the raid tip the next time
        // the page shows.
        HomeManager.Instance().SetShowRaidTip(false);
        Hide();
        Singleton<UiManager>.Instance().ShowNextPage(GetType(), "UipRaid");
    }

    public virtual void ShowCharacter()
    {
        Hide();
        Singleton<UiManager>.Instance().ShowNextPage(GetType(), "UipCharacter");
    }

    public virtual void ShowStations()
    {
        Hide();
        Singleton<UiManager>.Instance().ShowNextPage(GetType(), "UipStations");
    }

    public virtual void ShowFreeMode()
    {
        Hide();
        Singleton<UiManager>.Instance().ShowNextPage(GetType(), "UipFreeMatch");
    }

    private void HideAllBotButton()
    {
    }

    private void HideAllPage(UiPage page)
    {
    }

    protected override void OnPageDestroy()
    {
        // Destroys the car view when the page itself is destroyed; OnHide only releases it.
        mCarView.Destroy();
    }

    public virtual void OnChangeWallet(int curValue)
    {
    }

    public virtual void OnChangeGem(int curValue)
    {
    }

    public virtual void OnExchangeGoldSuccess(int curValue)
    {
    }

    public virtual void OnExchangeGoldFail()
    {
    }

    public virtual void OnAchieveFinished(uint id)
    {
        // Completing an achievement updates the badge and can auto-open a popup; accepting one,
        // below, only updates the badge.
        int cnt = (int)AchievementManager.Instance().GetCanAcceptCnt();
        mLeftPad.mAchievementCount.SetText(cnt.ToString());
        mLeftPad.mAchievementCount.SetVisible(cnt > 0);
        mLeftPad.mAchievementCountBg.SetVisible(cnt > 0);
        CheckAutoShowUI();
    }

    public virtual void OnAchieveAccepted(uint id)
    {
        int cnt = (int)AchievementManager.Instance().GetCanAcceptCnt();
        mLeftPad.mAchievementCount.SetText(cnt.ToString());
        mLeftPad.mAchievementCount.SetVisible(cnt > 0);
        mLeftPad.mAchievementCountBg.SetVisible(cnt > 0);
    }

    public virtual void OnTaskFinished(uint id)
    {
        // Same pattern for tasks: a finished task refreshes the mission badge and may auto-open a
        // popup.
        int cnt = (int)TaskManager.Instance().GetCanAcceptCnt();
        mLeftPad.mMissionCount.SetText(cnt.ToString());
        mLeftPad.mMissionCount.SetVisible(cnt > 0);
        mLeftPad.mMissionCountBg.SetVisible(cnt > 0);
        CheckAutoShowUI();
    }

    public virtual void OnTaskAccepted(uint id)
    {
        int cnt = (int)TaskManager.Instance().GetCanAcceptCnt();
        mLeftPad.mMissionCount.SetText(cnt.ToString());
        mLeftPad.mMissionCount.SetVisible(cnt > 0);
        mLeftPad.mMissionCountBg.SetVisible(cnt > 0);
    }

    public virtual void OnTaskOverDue()
    {
        // An expired task resets the mission badge to 0 and hides it without asking the task
        // manager for a count.
        mLeftPad.mMissionCount.SetText("0");
        mLeftPad.mMissionCount.SetVisible(false);
        mLeftPad.mMissionCountBg.SetVisible(false);
    }

    public virtual void OnTutorialAction(int step)
    {
        // Tutorial callbacks do nothing outside the first game.
        if (!PlayerInfoManager.Instance().GetIsFirstInGame())
        {
            return;
        }
        string showStr = string.Empty;
        switch (step)
        {
        case 13:
            // Step 13 points the tutorial mask at the control named "CarShop" and lets it through
            // the mask; ShowGarage then moves the tutorial on to step 14.
            TutorialMaskManager.Instance().GetUipTutorialMask().AddGuestControl(GetControl("CarShop"));
            TutorialMaskManager.Instance().GetUipTutorialMask().SetArrowPoint(GetControl("CarShop"));
            TutorialMaskManager.Instance().GetUipTutorialMask().RefreshMask();
            TutorialMaskManager.Instance().GetUipTutorialMask().Show();
            break;
        case 18:
            // Step 18 opens a talk page whose next step is 19.
            mTalkTutorial = (UipTutorial) Singleton<UiManager>.Instance().GetUiPage(typeof(UipTutorial));
            showStr = GameMessageManager.Instance().GetString(1179);
            mTalkTutorial.SetupPage(showStr, 19);
            break;
        case 19:
            // Step 19 highlights the control named "GotoStroy" in the same way; openStoryMenu
            // moves the tutorial on to step 20.
            TutorialMaskManager.Instance().GetUipTutorialMask().AddGuestControl(GetControl("GotoStroy"));
            TutorialMaskManager.Instance().GetUipTutorialMask().SetArrowPoint(GetControl("GotoStroy"));
            TutorialMaskManager.Instance().GetUipTutorialMask().RefreshMask();
            TutorialMaskManager.Instance().GetUipTutorialMask().Show();
            break;
        }
    }

    public virtual void CheckAutoShowUI()
    {
        // At most one popup opens per call, and a pending achievement popup wins over a task
        // popup.
        if (AchievementManager.Instance().CheckIFPopAchivUI())
        {
            AchievementManager.Instance().PopAchivUI();
        }
        else if (TaskManager.Instance().CheckIFPopTaskUI())
        {
            TaskManager.Instance().PopTaskUI();
        }
    }

    public virtual void OnPageHidden()
    {
        // Called when a page opened with this page as its callback closes, such as the achievement
        // page, to show the car view again.
        mCarView.Show();
    }

    public virtual void OnRefreshChest()
    {
        // Chest refresh notifications redraw both the chest count and its visibility.
        ReFlashChest();
    }

    public virtual void OnUploadPhoneNum()
    {
    }

    public virtual void OnGiveUpUploadPhoneNum()
    {
    }

    public override void Main()
    {
    }
}
