/*
 * Drives the gold result page through a quick win, a career loss and its button clicks, checking
 * titles, stars, rank art, timers, the chest count and the gold that counts up. Each test builds a
 * saved player and the page, records a race with RaceQuick or RaceCareer before showing the
 * result, and advances time with Frames so the count-up and the chest popup can be checked.
 */
using UnityEngine;
using Xunit;

public class UipGoldResultTests : GameTest
{
    [Fact]
    public void QuickWinCountsGoldAndChestsUp()
    {
        SavedPlayer();
        UipGoldResult page = ResultPage<UipGoldResult>();
        RaceQuick(1, 1);
        page.ShowQuickResult(true, false, 65.25f, 2, 3, 900, 60f);
        Assert.True(page.mWinTitle.IsVisible() && !page.mLostTitle.IsVisible() && !page.mNotFinish.IsVisible());
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(page.mGetStarList, star => star.IsVisible()));
        Assert.Equal("Amazing2", page.mAmazingBox.GetTexture().name);
        Assert.Equal(1u, PlayerInfoManager.Instance().GetChestCount());
        // 65.25 seconds reads as 1 minute and 5.25 seconds.
        Assert.Equal("1:05.25", page.mRaceTimeNum.GetTimeText());
        Assert.DoesNotContain("[toast]", mOut.ToString());
        Assert.True(page.mBtnPurchase.IsVisible() && !page.mDoubleBox.IsVisible());
        // After four 0.125 s frames the chest page has popped and the gold reads 112, which is 900
        // × 0.125 with the fraction dropped. Eight more frames reach the full 900.
        Frames(4, 0.125f);
        Assert.True(Shown(typeof(UipChest)));
        Assert.Equal(112, page.mGoldGet.GetCurValue());
        Frames(8, 0.125f);
        Assert.Equal(900, page.mGoldGet.GetCurValue());
        Assert.Equal(3, page.mPickChest.GetCurValue());
    }

    [Fact]
    public void CareerLossShowsItsTipAndDoubleRewardCentresTheChestButton()
    {
        SavedPlayer();
        PlayerPrefs.SetInt("DoubleReward", 1);
        UipGoldResult page = ResultPage<UipGoldResult>();
        // The width is set to 200 so the button's x of 300 can be checked once the purchase button
        // is hidden.
        page.mBtnOpenChest.SetWidth(200);
        RaceCareer(1, 2);
        page.ShowResult(false, false, 80f, 4, 0, 60f);
        Assert.True(page.mLostTitle.IsVisible() && page.mNotFinish.IsVisible() && !page.mChestBox.IsVisible());
        Assert.Equal("Brake before the hairpin and boost out of it.", page.mLoseTips.GetText());
        Assert.Equal("Amazing4", page.mAmazingBox.GetTexture().name);
        // The loss on race child 2 sets the LoseFirstGame flag keyed by that 2.
        Assert.Equal(1, PlayerPrefs.GetInt("LoseFirstGame_2"));
        Assert.False(page.mBtnPurchase.IsVisible());
        Assert.True(page.mDoubleBox.IsVisible());
        Assert.Equal(300f, page.mBtnOpenChest.GetPos().x);
        Frames(4, 0.125f);
        Assert.False(Shown(typeof(UipChest)));

        // A single argument is enough to switch the titles to the win state.
        page.ShowResult(true);
        Assert.True(page.mWinTitle.IsVisible() && !page.mLostTitle.IsVisible());
        page.ShowResult(false, false, 80f, 4, 0, 60f);
        Assert.True(TestDriveManager.Instance().GetCurrentCanTestDrive());
        page.ShowResult(true, false, 70f, 1, 50, 60f);
        Assert.Contains("[toast] The next race is locked.\nA test drive of a faster car is available.", mOut.ToString());

        page.Hide();
        RaceQuick(1, 2);
        // A quick fifth place gets a different tip from the career fourth place above.
        page.ShowQuickResult(false, false, 70f, 5, 0, 10, 60f);
        Assert.Equal("Use your boost on the straights.", page.mLoseTips.GetText());
    }

    [Fact]
    public void MainMenuChestAndPurchaseButtons()
    {
        SavedPlayer();
        UipGoldResult page = ResultPage<UipGoldResult>();
        RaceQuick(1, 1);
        page.ShowQuickResult(false, false, 70f, 5, 0, 10, 60f);
        page.OnButtonClick(page.mBtnPurchase, 0);
        // Billing answers the order unpaid, so the purchase button stays.
        Assert.Contains("[billing] order 20006 after confirmation: unpaid", mOut.ToString());
        Assert.True(page.mBtnPurchase.IsVisible());
        page.OnButtonClick(page.mBtnOpenChest, 0);
        Assert.True(Shown(typeof(UipChest)));
        page.OnButtonClick(page.mBtnMainMenu, 0);
        // Main menu takes effect a frame later, hiding this page and showing home.
        Frames(1, 0.125f);
        Assert.False(page.IsVisible());
        Assert.True(Shown(typeof(UipHome)));
    }
}
