/*
 * Runs the race result page through quick and career results, the timed count-up and star pop-in,
 * leaving mid-animation, offers and unlocks through billing, the Next, Restart and Main Menu
 * routes, the tutorial result, and the share and IMSI-gated chest. Most tests record a race with
 * RaceQuick or RaceCareer before showing a result. Frames moves time on so the delayed chest,
 * money count and stars can be checked at set points. Amazing reads the name of the rank-art
 * texture the page chose.
 */
using UnityEngine;
using Xunit;

public class UipRaceResultTests : GameTest
{
    static string Amazing(UipRaceResult page)
    {
        return page.mAmazingBox.GetTexture().name;
    }

    [Fact]
    public void QuickWinShowsStarsChestAndCountsTheMoneyUp()
    {
        SavedPlayer();
        UipRaceResult page = ResultPage<UipRaceResult>();
        RaceQuick(1, 1);
        // First place gives Amazing1 and one chest. 65.25 s shows as 1:05.25 and the 60 s best as
        // 1:00.00. The picked money, 120, shows at once, while the level money, 500, starts at 0.
        page.ShowQuickResult(true, false, 65.25f, 1, 500, 120, 60f);
        Assert.True(page.IsVisible());
        Assert.Equal(1u, PlayerInfoManager.Instance().GetChestCount());
        Assert.True(page.mChestBox.IsVisible() && page.mRank.IsVisible() && !page.mNotFinish.IsVisible());
        Assert.Equal("Amazing1", Amazing(page));
        Assert.Equal(1, page.mRank.GetCurValue());
        Assert.Equal("1:05.25", page.mResultTime.GetTimeText());
        Assert.Equal("1:00.00", page.mBestTime.GetTimeText());
        Assert.Equal(120, page.mPickMoney.GetCurValue());
        Assert.Equal(0, page.mLevelMoney.GetCurValue());
        Assert.Contains("[toast] The next race is locked.", mOut.ToString());
        // Stars start hidden and appear only after the count-up.
        Assert.All(page.mGetStarList, star => Assert.False(star.IsVisible()));

        // Three 0.125 s frames leave the level money at 0. The fourth pops the chest page and
        // shows 62, which is 500 × 0.125 with the fraction dropped. Four more frames give 312,
        // which is 500 × 0.625 dropped. Eight more reach 500, so the money grows by an eighth of
        // the total per frame.
        Frames(3, 0.125f);
        Assert.Equal(0, page.mLevelMoney.GetCurValue());
        Assert.False(Shown(typeof(UipChest)));
        Frames(1, 0.125f);
        Assert.True(Shown(typeof(UipChest)));
        Assert.Equal(62, page.mLevelMoney.GetCurValue());
        Frames(4, 0.125f);
        Assert.Equal(312, page.mLevelMoney.GetCurValue());
        Frames(8, 0.125f);
        Assert.Equal(500, page.mLevelMoney.GetCurValue());
        Assert.Equal(120, page.mPickMoney.GetCurValue());
        // By then every star is visible at its full scale of 1.
        Assert.All(page.mGetStarList, star => Assert.True(star.IsVisible() && star.GetPivotScale() == new Vector2(1, 1)));
    }

    [Fact]
    public void AResultLeftDuringTheStarsPopInShowsNoStaleStarNextTime()
    {
        SavedPlayer();
        UipRaceResult page = ResultPage<UipRaceResult>();
        RaceQuick(1, 1);
        page.ShowQuickResult(true, false, 65.25f, 1, 500, 120, 60f);
        // Leaving after six frames, 0.75 s, catches the stars mid pop-in. The next result is a
        // loss and must show none of them, even after 16 frames.
        Frames(6, 0.125f);
        page.OnButtonClick(page.mBtnMainMenu, 0);
        Frames(1, 0.125f);
        RaceCareer(1, 1);
        page.ShowResult(false, false, 80f, 5, 0, 30, 60f);
        Frames(16, 0.125f);
        Assert.All(page.mGetStarList, star => Assert.False(star.IsVisible()));
    }

    [Fact]
    public void AResultLeftDuringItsShowAnimationPopsNoChestOverHome()
    {
        SavedPlayer();
        UipRaceResult page = ResultPage<UipRaceResult>();
        RaceCareer(1, 1);
        page.ShowResult(true, false, 70.5f, 2, 100, 10, 69f);
        // Two 1/16 s frames leave before the chest would pop; in the quick test it popped on the
        // fourth 0.125 s frame. Going home must therefore cancel the chest.
        Frames(2, 0.0625f);
        page.OnButtonClick(page.mBtnMainMenu, 0);
        Frames(10, 0.0625f);
        Assert.True(Shown(typeof(UipHome)) && !page.IsVisible());
        Assert.False(Shown(typeof(UipChest)));
    }

    [Fact]
    public void ThePageDrawsAtItsPopupScaleAndAStarAtItsPopInScale()
    {
        SavedPlayer();
        UipRaceResult page = ResultPage<UipRaceResult>();
        page.mBackGroundImage.mRect = new Rect(0, 0, 800, 480);
        UiBox star = page.mGetStarList[0];
        star.SetTexture(Tex("star", 40, 40));
        star.mRect = new Rect(100, 100, 40, 40);
        RaceQuick(1, 1);
        page.ShowQuickResult(true, false, 65.25f, 1, 500, 120, 60f);
        Frames(1, 0.2f);
        // After 0.2 s the page's 800×480 black backdrop draws at 1.3 times its size, 1040×624,
        // centred. The offsets -120 and -72 are half of the extra 240 and 144.
        Assert.Contains("texture black at (-120, -72) size 1040x624 alpha 0.5", Render());
        // Seventeen more frames of 0.025 s land while the first star is still scaling. Its drawn
        // size must be its 40×40 texture times that scale.
        Frames(17, 0.025f);
        Vector2 scale = star.GetPivotScale();
        Assert.NotEqual(new Vector2(1, 1), scale);
        Assert.Contains(Render(), d => d.StartsWith("texture star") && d.Contains(" size " + 40f * scale.x + "x" + 40f * scale.y + " "));
    }

    [Fact]
    public void APaidGiftOnMainMenuIsFollowedByTheNextBagOnOffer()
    {
        SavedPlayer();
        // The car bag 20003 and the item bag 20002 are already bought, so the main-menu gift
        // offers 20004. Once paid, 20004 is followed directly by 20005, and 20004 is ordered only
        // once.
        PlayerPrefs.SetInt("BagBought_20003", 1);
        PlayerPrefs.SetInt("BagBought_20002", 1);
        UipRaceResult page = ResultPage<UipRaceResult>();
        RaceCareer(2, 1);
        page.ShowResult(true, false, 70f, 2, 100, 10, 60f);
        Billing.SetAnswerPaidForTest(true);
        page.OnButtonClick(page.mBtnMainMenu, 0);
        Frames(1, 0.125f);
        Assert.True(Shown(typeof(UipHome)));
        Assert.Equal(1, Count("[billing] order 20004 after confirmation: paid"));
        // Carriage returns are dropped so the two consecutive log lines match whatever the line
        // ending.
        Assert.Contains("[billing] order 20004 after confirmation: paid\n[billing] order 20005 after confirmation: paid", mOut.ToString().Replace("\r", ""));
    }

    [Fact]
    public void CareerLossOffersTheRecommendThenTheTestDrive()
    {
        SavedPlayer();
        UipRaceResult page = ResultPage<UipRaceResult>();
        RaceCareer(1, 1);
        // Fifth place in a career race shows not-finished with no rank and no chest box. It uses
        // the Amazing4 art, also used for fourth, shows a tip, earns no chest, and sets the
        // LoseFirstGame flag for child 1. It also orders the 20003 bag, and four frames later
        // shows the recommend page rather than a test drive.
        page.ShowResult(false, false, 80f, 5, 0, 30, 60f);
        Assert.True(page.mNotFinish.IsVisible() && !page.mRank.IsVisible() && !page.mChestBox.IsVisible());
        Assert.Equal("Amazing4", Amazing(page));
        Assert.Equal("Use your boost on the straights.", page.mLoseTips.GetText());
        Assert.Equal(0u, PlayerInfoManager.Instance().GetChestCount());
        Assert.Equal(1, PlayerPrefs.GetInt("LoseFirstGame_1"));
        Assert.Contains("[billing] order 20003 after confirmation: unpaid", mOut.ToString());
        Assert.False(Shown(typeof(UipTestDrive)));
        Frames(4, 0.125f);
        Assert.True(Shown(typeof(UipRecommend)));

        Ui().HideAllPages();
        // The second loss brings up the test drive page and a garage tip. A win then adds the
        // test-drive line to the locked-race toast.
        page.ShowResult(false, false, 80f, 4, 0, 30, 60f);
        UipTestDrive testDrive = (UipTestDrive)Ui().GetUiPage(typeof(UipTestDrive));
        Assert.True(testDrive.IsVisible());
        Assert.Equal("A better car makes the race easier: visit the garage.", page.mLoseTips.GetText());
        page.ShowResult(true, false, 70f, 1, 100, 10, 60f);
        Assert.Contains("[toast] The next race is locked.\nA test drive of a faster car is available.", mOut.ToString());
        Assert.Equal("Amazing1", Amazing(page));

        // Accepting the test drive starts the same career race again and hides the page. It also
        // clears the test drive, so a later loss no longer shows the recommend page.
        testDrive.OnButtonClick(testDrive.mBtnAccept, 0);
        Assert.Equal(2, Count("[match] Career level 1 child 1"));
        Assert.False(page.IsVisible());
        Assert.False(TestDriveManager.Instance().GetCurrentCanTestDrive());
        page.ShowResult(false, false, 80f, 4, 0, 30, 60f);
        Frames(4, 0.125f);
        Assert.False(Shown(typeof(UipRecommend)));
    }

    [Fact]
    public void NextHandsAnOpenRaceToTheReadyPageAfterTheGiftOnce()
    {
        SavedPlayer();
        // Child 2 of level 1 is opened so Next has an open race to hand on.
        PlayerPrefs.SetInt("CareerChildOpen_1_2", 1);
        UipRaceResult page = ResultPage<UipRaceResult>();
        RaceCareer(1, 1);
        page.ShowResult(true, false, 70f, 2, 100, 10, 60f);
        // The win itself orders nothing; the gift's order comes with Next.
        Assert.Equal(0, Count("[billing]"));
        page.OnButtonClick(page.mBtnNext, 0);
        Frames(1, 0.125f);
        // The gift's order, then the home page's own offer of the same bag.
        Assert.Equal(2, Count("[billing] order 20003 after confirmation: unpaid"));
        // Next leaves for home, with the ready manager holding child 2.
        Assert.Equal(2, Singleton<RaceReadyManager>.Instance().GetChanllengeData().mChildData.mChildId);
        Assert.False(page.IsVisible());
        Assert.True(Shown(typeof(UipHome)));

        RaceCareer(1, 1);
        page.ShowResult(true, false, 70f, 2, 100, 10, 60f);
        // Restart orders no gift again. It starts a third match of child 1 in career mode, after
        // the two recorded races.
        page.OnButtonClick(page.mBtnRestart, 0);
        Assert.Equal(2, Count("[billing] order 20003 after confirmation: unpaid"));
        Assert.Equal(3, Count("[match] Career level 1 child 1"));
        Assert.Equal(EGameCtrlMode.Career, Singleton<GameCtrlManager>.Instance().GetCurMode());
    }

    [Fact]
    public void NextOnALockedRaceOrLevelAsksForTheUnlock()
    {
        SavedPlayer();
        UipRaceResult page = ResultPage<UipRaceResult>();
        RaceCareer(1, 1);
        page.ShowResult(false, false, 80f, 5, 0, 30, 60f);
        page.OnButtonClick(page.mBtnNext, 0);
        // Next on a locked race asks to unlock it with order 10004. With a different IMSI the
        // unlock is ordered as 1244, and the page stays up while the order is unpaid.
        Assert.Contains("[billing] order 10004 after confirmation: unpaid", mOut.ToString());
        PlayerRankerManager.Instance().SetIMSI("460110000000001");
        page.OnButtonClick(page.mBtnNext, 0);
        Assert.Contains("[billing] order 1244 after confirmation: unpaid", mOut.ToString());
        Assert.True(page.IsVisible());

        RaceCareer(1, 3);
        page.ShowResult(false, false, 80f, 5, 0, 30, 60f);
        // From child 3, Next orders 1244 again. Once paid, it unlocks level 2 and its child 2. The
        // following Next selects feet 2 and opens the story page instead of home.
        page.OnButtonClick(page.mBtnNext, 0);
        Assert.Equal(2, Count("order 1244"));
        Billing.SetAnswerPaidForTest(true);
        page.OnButtonClick(page.mBtnNext, 0);
        Assert.False(CareerManager.Instance().GetCareerIsLock(2));
        Assert.False(CareerManager.Instance().GetCareerChildIsLock(2, 2));
        page.OnButtonClick(page.mBtnNext, 0);
        Frames(1, 0.125f);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedFeet"));
        Assert.True(Shown(typeof(UipStory)));
        Assert.False(Shown(typeof(UipHome)));

        // From level 2 child 2, Next selects feet 3 in the same way.
        RaceCareer(2, 2);
        page.ShowResult(false, false, 80f, 5, 0, 30, 60f);
        page.OnButtonClick(page.mBtnNext, 0);
        Frames(1, 0.125f);
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedFeet"));
        Assert.True(Shown(typeof(UipStory)));
    }

    [Fact]
    public void QuickNextAfterTheLastRaceOpensFreeMatchOnAWin()
    {
        SavedPlayer();
        UipRaceResult page = ResultPage<UipRaceResult>();
        RaceCareer(1, 2);
        page.ShowResult(true, false, 70f, 2, 100, 10, 60f);
        page.Hide();
        RaceQuick(1, 3);
        // A quick win on child 3 of level 1, after a career win on child 2, sends Next to free
        // match with no order. A quick loss there goes home instead.
        page.ShowQuickResult(true, false, 70f, 3, 100, 10, 60f);
        page.OnButtonClick(page.mBtnNext, 0);
        Frames(1, 0.125f);
        Assert.Equal(0, Count("[billing]"));
        Assert.True(Shown(typeof(UipFreeMatch)));

        RaceQuick(1, 3);
        page.ShowQuickResult(false, false, 70f, 5, 100, 10, 60f);
        page.OnButtonClick(page.mBtnNext, 0);
        Frames(1, 0.125f);
        Assert.True(Shown(typeof(UipHome)));
        Assert.False(Shown(typeof(UipFreeMatch)));

        // With level 2 child 2 open, a quick loss on level 2 child 1 hands child 2 to the ready
        // page.
        PlayerPrefs.SetInt("CareerChildOpen_2_2", 1);
        RaceQuick(2, 1);
        page.ShowQuickResult(false, false, 70f, 5, 100, 10, 60f);
        page.OnButtonClick(page.mBtnNext, 0);
        Assert.Equal(2, Singleton<RaceReadyManager>.Instance().GetChanllengeData().mChildData.mChildId);
    }

    [Fact]
    public void AStoryFirstPlaceWithNoCareerRaceOnRecordStillShows()
    {
        SavedPlayer();
        UipRaceResult page = ResultPage<UipRaceResult>();
        // No race is recorded before this first-place result, and the page must still show.
        page.ShowResult(true, false, 70f, 1, 100, 10, 60f);
        Assert.True(page.IsVisible());
    }

    [Fact]
    public void TutorialResultLetsOnlyMainMenuThroughAndHomeGoesOnToStepTwelve()
    {
        PlayerPrefs.SetInt("SelectedCar", 1);
        UipRaceResult page = ResultPage<UipRaceResult>();
        page.mBtnMainMenu.mRect = new Rect(300, 400, 120, 48);
        page.mBtnRestart.mRect = new Rect(100, 400, 120, 48);
        Singleton<GameCtrlManager>.Instance().StartMatch(EGameCtrlMode.Tutorial, null);
        // Tutorial first place gives Amazing1 and one chest. It counts the picked money to 80
        // within 12 frames and never pops the chest page.
        page.ShowTutorialResult(50f, 1, 80, 55f);
        Assert.Equal("Amazing1", Amazing(page));
        Assert.Equal(1u, PlayerInfoManager.Instance().GetChestCount());
        Frames(12, 0.125f);
        Assert.Equal(80, page.mPickMoney.GetCurValue());
        Assert.False(Shown(typeof(UipChest)));

        // The point lies inside the restart rect, so the click gives the cannot-restart toast and
        // keeps the page.
        ClickAt(110, 410);
        Assert.Equal(1, Count("[toast] The tutorial race cannot be restarted."));
        Assert.True(page.IsVisible());

        // Step 10's talk leads to a mask over the main-menu rect. The restart click is then
        // blocked (still one toast), and only the main-menu click goes through, to step 12.
        TutorialMaskManager.Instance().GoOnTutorial(10);
        UipTutorial talk = (UipTutorial)Ui().GetUiPage(typeof(UipTutorial));
        Assert.Equal("You won your first race!", talk.mTalk.GetText());
        talk.OnButtonClick(talk.mNextBtn, 0);
        UipTutorialMask mask = TutorialMaskManager.Instance().GetUipTutorialMask();
        Assert.True(mask.IsVisible());
        Assert.Equal(new Rect(300, 400, 120, 48), mask.mMask.GetRect());

        ClickAt(110, 410);
        Assert.Equal(1, Count("[toast] The tutorial race cannot be restarted."));
        ClickAt(310, 410);
        Assert.Equal(12, TutorialMaskManager.Instance().GetCurrStep());
        Frames(1, 0.125f);
        // A frame later the page and mask are gone, home shows with the garage talk, and the
        // tutorial match mode has ended.
        Assert.False(mask.IsVisible() || page.IsVisible());
        Assert.True(Shown(typeof(UipHome)));
        Assert.True(talk.IsVisible());
        Assert.Equal("Let's get you a better car. Open the garage!", talk.mTalk.GetText());
        Assert.Equal(EGameCtrlMode.None, Singleton<GameCtrlManager>.Instance().GetCurMode());
    }

    [Fact]
    public void ChestDoubleRewardShareAndImsiButtons()
    {
        SavedPlayer();
        UipRaceResult page = ResultPage<UipRaceResult>();
        RaceQuick(1, 1);
        page.ShowQuickResult(false, false, 70f, 5, 100, 10, 60f);
        // A quick loss shows the share reward and the purchase button, but not the double box.
        Assert.True(page.mWXReward.IsVisible() && page.mBtnPurchase.IsVisible() && !page.mDoubleBox.IsVisible());
        page.OnButtonClick(page.mBtnOpenChest, 0);
        Assert.True(Shown(typeof(UipChest)));
        Ui().GetUiPage(typeof(UipChest)).Hide();

        // An unpaid order keeps the purchase button, and a paid one hides it.
        page.OnButtonClick(page.mBtnPurchase, 0);
        Assert.Contains("[billing] order 20006 after confirmation: unpaid", mOut.ToString());
        Assert.True(page.mBtnPurchase.IsVisible());
        Billing.SetAnswerPaidForTest(true);
        page.OnButtonClick(page.mBtnPurchase, 0);
        Assert.False(page.mBtnPurchase.IsVisible());

        // Clicking inside the share rect shares, marks today as shared and hides the share reward.
        page.mBtnShareWX.mRect = new Rect(20, 400, 64, 64);
        Assert.True(page.mWXReward.IsVisible());
        ClickAt(30, 410);
        Assert.Contains("[wechat] shared", mOut.ToString());
        Assert.True(ShareManager.Instance().isShareToday());
        Assert.False(page.mWXReward.IsVisible());

        // An empty IMSI shows no chest, and setting a non-empty one brings the chest page up.
        PlayerRankerManager.Instance().SetIMSI("");
        Assert.False(Shown(typeof(UipChest)));
        PlayerRankerManager.Instance().SetIMSI("460001234567890");
        Assert.True(Shown(typeof(UipChest)));
    }
}
