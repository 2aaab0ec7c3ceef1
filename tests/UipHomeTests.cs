/*
 * Exercises the home page: filling badges, stacking gift buttons in the right pad, flying the
 * three pads in, routing each button to its page, ordering bags through billing, and walking the
 * tutorial from garage to career. HomeWithGifts gives every gift button a 100×50 texture and fixes
 * the right pad's background limits. GiftsDrawn renders only the gift list into the recorded GUI
 * output, so a test can read which gifts show and where. Most tests start from a saved player,
 * then show the page or click its buttons with button id 0.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class UipHomeTests : GameTest
{
    /// <summary>
    /// Texture name suffixes in the same order as the buttons array in HomeWithGifts, so index i
    /// names button i.
    /// </summary>
    static readonly string[] GIFTS = { "spring", "car", "item", "high", "role", "charge", "promote" };

    UipHome HomeWithGifts()
    {
        UipHome home = Home();
        UiButton[] buttons = { home.mNewPlayerGiftBtn, home.mCarGiftBtn, home.mItemGiftBtn, home.mHighCarGiftBtn, home.mRoleGiftBtn, home.mChargeGiftBtn, home.mPromoteBtn };
        for (int i = 0; i < buttons.Length; i++)
            buttons[i].SetTextureNormal(Tex("gift_" + GIFTS[i], 100, 50));
        // Each gift is 50 pixels tall, so seven gifts need 350. This cap of 300 plus the 40 offset
        // gives the 340 height checked later. Five gifts give 250 + 40.
        home.mRightPad.mBotBgMaxHeight = 300;
        home.mRightPad.mBotBgOffset = 40;
        return home;
    }

    static List<string> GiftsDrawn(UipHome home)
    {
        // The list is cleared first so only this render's draw records come back, filtered to gift
        // textures.
        GUI.drawn.Clear();
        home.mRightPad.mGiftList.Render(new UiRenderState(1f));
        return GUI.drawn.FindAll(d => d.StartsWith("texture gift_"));
    }

    [Fact]
    public void ShowFillsBadgesGiftsAndCarAndFliesThePadsIn()
    {
        SavedPlayer();
        AchievementManager.Instance().FinishAchievement(1);
        AchievementManager.Instance().FinishAchievement(2);
        UipHome home = HomeWithGifts();
        home.Show();
        // Two finished achievements give a badge of 2. Missions and chests are at zero, so their
        // badges stay hidden.
        Assert.Equal("2", home.mLeftPad.mAchievementCount.GetText());
        Assert.True(home.mLeftPad.mAchievementCount.IsVisible() && home.mLeftPad.mAchievementCountBg.IsVisible());
        Assert.False(home.mLeftPad.mMissionCount.IsVisible() || home.mLeftPad.mMissionCountBg.IsVisible());
        Assert.False(home.mLeftPad.mChestCount.IsVisible() || home.mLeftPad.mChestBg.IsVisible());
        Assert.True(home.mRaidTip.IsVisible());

        List<string> gifts = GiftsDrawn(home);
        Assert.Equal(GIFTS.Length, gifts.Count);
        for (int i = 0; i < GIFTS.Length; i++)
            Assert.StartsWith("texture gift_" + GIFTS[i] + " at (0, " + (50 * i) + ")", gifts[i]);
        Assert.Equal(340f, home.mRightPad.mBotBg2.GetHeight());
        Assert.True(home.mRightPad.mBotBg2.IsVisible());

        // Before any frame the left pad starts 200 pixels to the left. Forty frames of 1/30 s,
        // about 1.33 s, bring all three pads to the origin at full alpha.
        Assert.Equal(-200f, home.mLeftPad.GetPos().x);
        Frames(40, 1f / 30f);
        foreach (UiControl pad in new UiControl[] { home.mLeftPad, home.mRightPad, home.mBottomPad })
        {
            Assert.Equal(Vector2.zero, pad.GetPos());
            Assert.Equal(1f, pad.GetAlpha());
        }
        // Once the pads are in, the car view renders a label for the selected car and its driver.
        Assert.Contains(Render(), d => d.StartsWith("label \"car 2 driver 5 Drive\""));

        home.Hide();
        // Once the page is hidden, neither the gift list nor the car view draws anything. An
        // achievement finished meanwhile leaves the badge at 2.
        Assert.Empty(GiftsDrawn(home));
        GUI.drawn.Clear();
        home.mCarView.Render(new UiRenderState(1f));
        Assert.Empty(GUI.drawn);
        AchievementManager.Instance().FinishAchievement(3);
        Assert.Equal("2", home.mLeftPad.mAchievementCount.GetText());
        home.Show();
        // The welcome played on the start's first show only.
        Assert.Equal(0, Count("[sound]"));
    }

    [Fact]
    public void HomeLeftDuringItsFlyInComesBackWithThePadsInPlace()
    {
        SavedPlayer();
        StartGame();
        UipHome home = (UipHome)Ui().GetUiPage(typeof(UipHome));
        Frames(5, 1f / 30f);
        // The player leaves for the garage five frames into the fly-in and returns through
        // EnterMainMenu. Every pad must still end at the origin, not stuck partway.
        home.OnButtonClick(home.mBottomPad.mGarageBtn, 0);
        Singleton<GameCtrlManager>.Instance().EnterMainMenu();
        Frames(45, 1f / 30f);
        foreach (UiControl pad in new UiControl[] { home.mLeftPad, home.mRightPad, home.mBottomPad })
            Assert.Equal(Vector2.zero, pad.GetPos());
    }

    [Fact]
    public void FirstGameLeavesOutTheNewPlayerBagAndAnUnownedCarIsHidden()
    {
        SavedPlayer();
        PlayerPrefs.SetInt("FirstInGame", 1);
        PlayerPrefs.SetInt("SelectedCar", 3);
        // With FirstInGame set, the new-player bag is left out. A bought item bag (20002) drops
        // the item gift, which leaves five gifts.
        PlayerPrefs.SetInt("BagBought_20002", 1);
        PlayerPrefs.SetInt("ChestCount", 4);
        UipHome home = HomeWithGifts();
        home.Show();
        List<string> gifts = GiftsDrawn(home);
        // Split(' ')[1] is the texture name, such as gift_car, and Substring(5) strips the gift_
        // prefix.
        Assert.Equal(new[] { "car", "high", "role", "charge", "promote" }, gifts.ConvertAll(d => d.Split(' ')[1].Substring(5)));
        Assert.Equal(250f + 40f, home.mRightPad.mBotBg2.GetHeight());
        // The saved player does not own car 3, so the car view is hidden.
        Assert.False(home.mCarView.IsVisible());
        Assert.Equal("4", home.mLeftPad.mChestCount.GetText());
        Assert.True(home.mLeftPad.mChestBg.IsVisible());
    }

    [Fact]
    public void MissingCarDataOrSelectedCarLogsAndStops()
    {
        // There is no saved player and no selected car. Show logs the error but still leaves the
        // pads at full alpha and plays no sound.
        PlayerPrefs.SetInt("FirstInGame", 0);
        UipHome home = Home();
        home.Show();
        Assert.Contains("[error] Missing SelectedCar", mOut.ToString());
        Assert.Equal(1f, home.mLeftPad.GetAlpha());
        Assert.DoesNotContain("[sound]", mOut.ToString());

        home.Hide();
        SavedPlayer();
        // Reflection clears the craft data manager's private mAllData, so Show meets missing car
        // data. It logs the error and still puts the bottom pad at the origin.
        typeof(CraftDataManager).GetField("mAllData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Singleton<CraftDataManager>.Instance(), null);
        home.Show();
        Assert.Contains("[error] Missing CarData", mOut.ToString());
        Assert.Equal(Vector2.zero, home.mBottomPad.GetPos());
    }

    [Fact]
    public void BottomButtonsHideHomeAndOpenTheirPage()
    {
        SavedPlayer();
        UipHome home = Home();
        var routes = new (UiButton, System.Type)[] {
            (home.mBottomPad.mGarageBtn, typeof(UipCarShop)), (home.mBottomPad.mDriverBtn, typeof(UipCharacter)),
            (home.mBottomPad.mRaidBtn, typeof(UipRaid)), (home.mBottomPad.mStationsBtn, typeof(UipStations)),
            (home.mBottomPad.mFreeModeBtn, typeof(UipFreeMatch)), (home.mBottomPad.mCareerBtn, typeof(UipStory)) };
        // For each route, home hides, the target page shows, and home is recorded as the previous
        // page.
        foreach (var (button, page) in routes)
        {
            home.Show();
            home.OnButtonClick(button, 0);
            Assert.False(home.IsVisible());
            Assert.True(Shown(page));
            Assert.Equal(typeof(UipHome), Ui().GetPrePage());
        }
        // Opening the raid page turns off the raid tip, so the next Show hides both the tip and
        // its background.
        Assert.False(HomeManager.Instance().IsShowRaidTip());
        home.Show();
        Assert.False(home.mRaidTip.IsVisible() || home.mRaidBg.IsVisible());
        // A click with button id 1 does not navigate, so home stays visible.
        home.OnButtonClick(home.mBottomPad.mGarageBtn, 1);
        Assert.True(home.IsVisible());
    }

    [Fact]
    public void OffersOrderThroughBillingWhichAnswersUnpaid()
    {
        SavedPlayer();
        UipHome home = Home();
        home.Show();
        ClearOut();
        var bags = new (UiButton, int)[] { (home.mCarGiftBtn, 20003), (home.mHighCarGiftBtn, 20004), (home.mItemGiftBtn, 20002), (home.mRoleGiftBtn, 20005) };
        foreach (var (button, product) in bags)
        {
            // The first click on each bag asks for confirmation before ordering. Setting that
            // bag's NoConfirm_ key makes the next click order directly. Both orders are answered
            // unpaid, so every bag stays on offer.
            home.OnButtonClick(button, 0);
            Assert.Contains("[billing] order " + product + " after confirmation: unpaid", mOut.ToString());
            PlayerPrefs.SetInt("NoConfirm_" + product, 1);
            home.OnButtonClick(button, 0);
            Assert.Contains("[billing] order " + product + ": unpaid", mOut.ToString());
        }
        Assert.True(PlayerInfoManager.Instance().IsHighCarBag() && PlayerInfoManager.Instance().IsHighCarBag2()
            && PlayerInfoManager.Instance().IsItemBag() && PlayerInfoManager.Instance().IsRoleBag());

        // Once billing answers paid, the role bag is taken off offer. A further click orders
        // nothing, which is checked only in the output written after this point.
        Billing.SetAnswerPaidForTest(true);
        home.OnButtonClick(home.mRoleGiftBtn, 0);
        Assert.False(PlayerInfoManager.Instance().IsRoleBag());
        int before = mOut.ToString().Length;
        home.OnButtonClick(home.mRoleGiftBtn, 0);
        Assert.DoesNotContain("[billing]", mOut.ToString().Substring(before));

        // A paid charge gift turns on the double reward. The promote button shows a promotion
        // unit, and the new-player gift routes to the car shop like a bottom button.
        home.OnButtonClick(home.mChargeGiftBtn, 0);
        Assert.Contains("[billing] order 20006 after confirmation: paid", mOut.ToString());
        Assert.True(WalletManager.Instance().CanDoubleReward());
        home.OnButtonClick(home.mPromoteBtn, 0);
        Assert.Contains("[push] promotion unit shown", mOut.ToString());
        home.OnButtonClick(home.mNewPlayerGiftBtn, 0);
        Assert.True(Shown(typeof(UipCarShop)));
        Assert.False(home.IsVisible());
        Assert.Equal(typeof(UipHome), Ui().GetPrePage());
        home.OnButtonClick(home.mLeftPad.mChest, 0);
        Assert.True(Shown(typeof(UipChest)));
    }

    [Fact]
    public void AchievementMissionAndExchangeButtonsOpenTheirPages()
    {
        SavedPlayer();
        UipHome home = Home();
        home.Show();
        home.OnButtonClick(home.mLeftPad.mAchievementBtn, 0);
        Assert.True(Shown(typeof(UipAchievement)));
        // The achievement page hides the car view while it is open, and hiding the page brings the
        // car view back.
        Assert.False(home.mCarView.IsVisible());
        Ui().GetUiPage(typeof(UipAchievement)).Hide();
        Assert.True(home.mCarView.IsVisible());
        home.OnButtonClick(home.mLeftPad.mMissionBtn, 0);
        Assert.True(Ui().GetUiPage(typeof(UipTask)).IsModal());

        Ui().HideAllPages();
        // With both systems disabled, the two buttons open no page and each shows a notice dialog
        // instead.
        PlayerPrefs.SetInt("AchivSysDisable", 1);
        PlayerPrefs.SetInt("TaskSysDisable", 1);
        home.OnButtonClick(home.mLeftPad.mAchievementBtn, 0);
        home.OnButtonClick(home.mLeftPad.mMissionBtn, 0);
        Assert.False(Shown(typeof(UipAchievement)) || Shown(typeof(UipTask)));
        Assert.Contains("[dialog] Notice: Achievements are closed for now. [OK]", mOut.ToString());
        Assert.Contains("[dialog] Notice: Missions are closed for now. [OK]", mOut.ToString());

        home.OnButtonClick(home.mRightPad.mActiveExchangeBtn, 0);
        UipActiveExchange exchange = (UipActiveExchange)Ui().GetUiPage(typeof(UipActiveExchange));
        Assert.True(exchange.IsVisible());
        exchange.mCode.SetText("typed");
        // A second click while the exchange page is open keeps its typed code.
        home.OnButtonClick(home.mRightPad.mActiveExchangeBtn, 0);
        Assert.Equal("typed", exchange.mCode.GetText());
    }

    [Fact]
    public void BadgesFollowAchievementsTasksAndChests()
    {
        SavedPlayer();
        UipHome home = Home();
        home.Show();
        // Finishing an achievement while home is shown updates the badge at once and also brings
        // up the achievement page. Accepting the achievement hides the badge.
        AchievementManager.Instance().FinishAchievement(7);
        Assert.Equal("1", home.mLeftPad.mAchievementCount.GetText());
        Assert.True(home.mLeftPad.mAchievementCountBg.IsVisible());
        Assert.True(Shown(typeof(UipAchievement)));
        AchievementManager.Instance().AcceptAchievement(7);
        Assert.False(home.mLeftPad.mAchievementCount.IsVisible());

        TaskManager.Instance().FinishTask(3);
        TaskManager.Instance().FinishTask(4);
        Assert.Equal("2", home.mLeftPad.mMissionCount.GetText());
        Assert.True(Shown(typeof(UipTask)));
        // Accepting a task or letting one go overdue each lowers the mission badge by one. At 0
        // the badge background hides.
        TaskManager.Instance().AcceptTask(3);
        Assert.Equal("1", home.mLeftPad.mMissionCount.GetText());
        TaskManager.Instance().TaskOverDue(4);
        Assert.Equal("0", home.mLeftPad.mMissionCount.GetText());
        Assert.False(home.mLeftPad.mMissionCountBg.IsVisible());

        // Adding chests updates the chest badge in the same way.
        PlayerInfoManager.Instance().ChestAddition(2);
        Assert.Equal("2", home.mLeftPad.mChestCount.GetText());
        Assert.True(home.mLeftPad.mChestBg.IsVisible());
    }

    [Fact]
    public void TutorialLeadsFromTheGarageToTheCareer()
    {
        // The test starts at tutorial step 12 with a selected car and an IMSI set. The garage and
        // career buttons get fixed rects so the mask positions can be checked.
        PlayerPrefs.SetInt("TutorialStep", 12);
        PlayerPrefs.SetInt("SelectedCar", 1);
        PlayerRankerManager.Instance().SetIMSI("460030000000001");
        UipHome home = Home();
        home.mBottomPad.mGarageBtn.mRect = new Rect(10, 300, 80, 40);
        home.mBottomPad.mCareerBtn.mRect = new Rect(600, 300, 90, 40);
        home.Show();
        UipTutorial talk = (UipTutorial)Ui().GetUiPage(typeof(UipTutorial));
        Assert.Equal("Let's get you a better car. Open the garage to claim it!", talk.mTalk.GetText());
        // Going past the talk advances to step 13. The mask then frames exactly the garage
        // button's rect, with the arrow at its top-left corner.
        talk.OnButtonClick(talk.mNextBtn, 0);
        Assert.Equal(13, TutorialMaskManager.Instance().GetCurrStep());
        UipTutorialMask mask = TutorialMaskManager.Instance().GetUipTutorialMask();
        Assert.True(mask.IsVisible());
        Assert.Equal(new Vector2(10, 300), mask.mArrow.GetPos());
        Assert.Equal(new Rect(10, 300, 80, 40), mask.mMask.GetRect());

        // Clicking the masked garage button moves to step 14 and drops the mask.
        home.OnButtonClick(home.mBottomPad.mGarageBtn, 0);
        Assert.Equal(14, TutorialMaskManager.Instance().GetCurrStep());
        Assert.False(mask.IsVisible());

        home.Show();
        // Jumping to step 18 brings up the career talk. After it, the mask frames the career
        // button, and clicking that button moves to step 20 and opens the story page.
        TutorialMaskManager.Instance().GoOnTutorial(18);
        Assert.Equal("Well done! Now start your career.", talk.mTalk.GetText());
        talk.OnButtonClick(talk.mNextBtn, 0);
        Assert.Equal(new Rect(600, 300, 90, 40), mask.mMask.GetRect());
        home.OnButtonClick(home.mBottomPad.mCareerBtn, 0);
        Assert.Equal(20, TutorialMaskManager.Instance().GetCurrStep());
        Assert.False(mask.IsVisible());
        Assert.True(Shown(typeof(UipStory)));
    }
}
