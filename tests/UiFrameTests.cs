/*
 * Plays frame animations on UiBoxes, loading numbered textures by path or through UiFramesCache;
 * the cache's setup skips a bad entry and keeps loading the rest. It also reads the version bytes
 * and platform id from a CSV, and checks that PurchaseMoneyArray skips null items and bounds its
 * action lookups.
 */
using UnityEngine;
using Xunit;

public class UiFrameTests : GameTest
{
    static string Frame(UiBox box)
    {
        // Uses the Unity object bool test, so a box without a texture gives null.
        return box.GetTexture() ? box.GetTexture().name : null;
    }

    [Fact]
    public void FrameAnimShowsFrameNAtNGapsAndClearsLast()
    {
        UiBox box = new UiBox();
        // Three frames at 0.25 s gaps give a 1 s duration. The trace: Star1 at 0 and 0.125 s,
        // Star2 at 0.25 s, Star3 at 0.5 s, no texture by 0.75 s.
        UiFrameAnim anim = UiFrameAnim.Create(0.25f, "UI/Frames/Star", 3, true);
        Assert.Equal(1f, anim.GetDuration());
        box.RunUiAction(anim);
        Assert.Equal("Star1", Frame(box));
        StepControl(box, 1, 0.125f);
        Assert.Equal("Star1", Frame(box));
        StepControl(box, 1, 0.125f);
        Assert.Equal("Star2", Frame(box));
        StepControl(box, 1, 0.25f);
        Assert.Equal("Star3", Frame(box));
        StepControl(box, 1, 0.25f);
        Assert.Null(box.GetTexture());

        UiBox never = new UiBox();
        // A path with no frames leaves the box without a texture, and stepping does not throw.
        never.RunUiAction(UiFrameAnim.Create(0.25f, "UI/Frames/Missing"));
        StepControl(never, 2, 0.25f);
        Assert.Null(never.GetTexture());
    }

    [Fact]
    public void CacheSkipsTheBadEntryAndStillLoadsTheOneAfterIt()
    {
        UiFramesCache.Instance().Initialize();
        Assert.Equal(3u, UiFramesCache.Instance().GetFramesData("Star").GetFramesCount());
        Assert.Null(UiFramesCache.Instance().GetFramesData("Skipped"));
        Assert.Equal(2u, UiFramesCache.Instance().GetFramesData("Coin").GetFramesCount());

        UiBox box = new UiBox();
        box.RunUiAction(UiFrameAnim.CreateFromCache(0.5f, "Coin", false));
        Assert.Equal("Coin1", Frame(box));
        StepControl(box, 2, 0.5f);
        Assert.Equal("Coin2", Frame(box));
        // A name the cache skipped gives a zero-length animation, not an exception.
        Assert.Equal(0f, UiFrameAnim.CreateFromCache(0.5f, "Skipped", true).GetDuration());
    }

    [Fact]
    public void VersionComesFromTheCsv()
    {
        Assert.Equal(new byte[] { 1, 2, 0, 7 }, VersionManager.Instance().GetVersion());
        Assert.Equal(10001u, VersionManager.Instance().GetPlatformId());
    }

    [Fact]
    public void PurchaseItemsSkipNullsAndActionsAreBounded()
    {
        PurchaseMoneyArray money = new PurchaseMoneyArray();
        Assert.Null(money.GetItemList());
        Assert.Equal(-1, money.GetAction(0));
        PurchaseMoneyItem a = new PurchaseMoneyItem();
        a.mText = "10 gold";
        a.mAction = 3;
        PurchaseMoneyItem b = new PurchaseMoneyItem();
        b.mText = "50 gold";
        // The null in the middle is left out of the text list.
        money.arrItem = new[] { a, null, b };
        Assert.Equal(new[] { "10 gold", "50 gold" }, money.GetItemList());
        Assert.Equal(3, money.GetAction(0));
        // Index 3 is past the three slots and -1 is below them, so both give -1, as an unset array
        // does.
        Assert.Equal(-1, money.GetAction(3));
        Assert.Equal(-1, money.GetAction(-1));
    }
}
