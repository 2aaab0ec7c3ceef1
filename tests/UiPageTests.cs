/*
 * TestPage counts its Init, OnShow, OnHide and Show-animation callbacks. The tests use those
 * counts to check that UiManager builds each page type once and that repeated Show or Hide calls
 * fire their handler once. They also check that clicks reach the control under the pointer only
 * while the page shows, and that the fade and scale animations end with a single callback.
 */
using UnityEngine;
using Xunit;

public class TestPage : UiPage
{
    public UiButton mButton;
    public HomeBottomPad mPad;
    public int mInits;
    public int mShows;
    public int mHides;
    public int mCallbacks;
    [System.NonSerialized]
    public UiButton mClicked;
    public int mClickType = -1;

    /// <summary>
    /// Adding the pad also registers its own buttons with the page, so they report it as their
    /// parent and GetControl finds them.
    /// </summary>
    public override void CreateChild()
    {
        AddControl(mButton);
        AddControl(mPad);
    }

    protected override void Init() { mInits++; }
    protected override void OnShow() { mShows++; }
    public override void OnHide() { mHides++; }

    public override void OnButtonClick(UiButton button, int type)
    {
        mClicked = button;
        mClickType = type;
    }

    public override void AnimCallBack(UiPageAnimationManager.AnimInfo animInfo)
    {
        // Both animations below are named "Show", so only those callbacks for this page are
        // counted.
        if (animInfo.mAnimName == "Show" && animInfo.mPage == this)
            mCallbacks++;
    }
}

public class UiPageTests : GameTest
{
    [Fact]
    public void PageIsMadeStartedShownAndClicked()
    {
        TestPage page = (TestPage)Ui().GetUiPage(typeof(TestPage));
        // A second lookup returns the same page, and Init has run once.
        Assert.Same(page, Ui().GetUiPage(typeof(TestPage)));
        Assert.Equal(1, page.mInits);
        Assert.NotNull(page.mPad.mCareerBtn);
        Assert.Same(page, page.mPad.mCareerBtn.GetParentPage());
        // GetControl matches on mName, here renamed after the page was built, and searches into
        // the pad's children.
        page.mPad.mCareerBtn.mName = "GotoStroy";
        Assert.Same(page.mPad.mCareerBtn, page.GetControl("GotoStroy"));
        Assert.Null(page.GetControl("Nothing"));

        page.Show();
        page.Show();
        Assert.Equal(1, page.mShows);
        page.mButton.SetPos(10, 10);
        page.mButton.SetWidth(40);
        page.mButton.SetHeight(20);
        page.mPad.SetPos(100, 200);
        page.mPad.mCareerBtn.mRect = new Rect(5, 5, 10, 10);
        // The button spans 10 to 50 across and 10 to 30 down, so (100, 100) misses and (20, 15)
        // hits it with click type 0.
        ClickAt(100, 100);
        Assert.Null(page.mClicked);
        ClickAt(20, 15);
        Assert.Same(page.mButton, page.mClicked);
        Assert.Equal(0, page.mClickType);
        // The career button's rect is relative to the pad at (100, 200), so screen point (107,
        // 207) falls inside it.
        ClickAt(107, 207);
        Assert.Same(page.mPad.mCareerBtn, page.mClicked);

        page.Hide();
        page.Hide();
        Assert.Equal(1, page.mHides);
        page.mClicked = null;
        ClickAt(20, 15);
        Assert.Null(page.mClicked);
    }

    [Fact]
    public void PageAnimationsEndWithOneCallBack()
    {
        TestPage page = (TestPage)Ui().GetUiPage(typeof(TestPage));
        page.Show();
        UiPageAnimationManager anim = Singleton<UiPageAnimationManager>.Instance();
        anim.AnimPageFadeIn(page, "Show", UiPageAnimationManager.EaseType.linear);
        // The scale starts at 80% by 60%, overshoots to 130% after the first 0.2 s phase, then
        // settles back over the second 0.2 s phase.
        anim.AnimScalePopup(page, "Show", UiPageAnimationManager.EaseType.easeInQuad, UiPageAnimationManager.EaseType.easeOutQuad, 80, 60, 30, 30, 0.2f, 0.2f);
        Assert.Equal(new Vector2(0.8f, 0.6f), page.GetPageScale());
        Texture2D tex = new Texture2D(8, 8);
        tex.name = "btn";
        page.mButton.SetTextureNormal(tex);
        Frames(1, 0.2f);
        Assert.Equal(new Vector2(1.3f, 1.3f), page.GetPageScale());
        Assert.Contains(Render(), d => d.StartsWith("texture btn") && d.EndsWith("alpha 0.5"));
        Frames(1, 0.125f);
        // After 0.325 s nothing has called back; after 0.7 s the count is 1 even though two
        // animations ran.
        Assert.Equal(0, page.mCallbacks);
        Frames(3, 0.125f);
        Assert.Equal(1, page.mCallbacks);
        Assert.Equal(new Vector2(1f, 1f), page.GetPageScale());
        Assert.Contains(Render(), d => d.StartsWith("texture btn") && d.EndsWith("alpha 1"));
    }

    [Fact]
    public void NextPageIsShownAndTheBackStackPops()
    {
        // The target page is found by its name, and the page it came from is recorded so that
        // PopPrePage can clear it.
        Ui().ShowNextPage(typeof(TestPage), "UipStory");
        Assert.True(Ui().GetUiPage(typeof(UipStory)).IsVisible());
        Assert.Equal(typeof(TestPage), Ui().GetPrePage());
        Ui().PopPrePage();
        Assert.Null(Ui().GetPrePage());
    }
}
