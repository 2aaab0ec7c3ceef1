/*
 * Builds a 200 by 200 UiScrollList whose bars are 10 wide and stacks rows 100 high in it. The
 * tests check that bars draw only after Init and only when the content is taller than the view,
 * that line, page and view scrolling stay in range, and that a list moved off the origin scrolls
 * the same way. UiLocalRankList is also tested, for spacing its items and formatting their best
 * times.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class UiScrollTests : GameTest
{
    static UiScrollList NewList()
    {
        // One prefab serves both bars: arrow buttons 10 by 16 and a drag button 10 by 20.
        UiScrollBarPrefab prefab = new GameObject("bar").AddComponent<UiScrollBarPrefab>();
        prefab._LTButtonNormal = Tex("up", 10, 16);
        prefab._RBButtonNormal = Tex("down", 10, 16);
        prefab._DragButtonNormal = Tex("drag", 10, 20);
        prefab._Size = new UiSize(10, 10);
        UiScrollList list = new UiScrollList();
        list._ContainSize = new UiSize(0, 0);
        list._VerticalBarPrefab = prefab;
        list._HorizontalBarPrefab = prefab;
        list.SetWidth(200);
        list.SetHeight(200);
        list.Startup(null);
        return list;
    }

    static void AddRows(UiScrollList list, int rows)
    {
        for (int i = 0; i < rows; i++)
        {
            UiLabel row = new UiLabel();
            row.SetText("row" + i);
            row.SetWidth(50);
            row.SetHeight(100);
            list.AddControl(row);
        }
        // The content rect is recomputed from the rows, so five rows give 500 high.
        list.AutoCaclContainRect();
    }

    static List<string> Draw(UiControl control)
    {
        GUI.drawn.Clear();
        control.Render(new UiRenderState(1f));
        return GUI.drawn;
    }

    static void AssertFirstRowAt(UiControl list, int y)
    {
        // Row0's drawn y is the list's y minus the scroll offset.
        Assert.Contains(Draw(list), d => d.StartsWith("label \"row0\" at (0, " + y + ")"));
    }

    [Fact]
    public void BarsFollowTheContentAndScrollingClamps()
    {
        UiScrollList list = NewList();
        AddRows(list, 5);
        Assert.Equal(500, list.GetContainRect().height);
        // Even with content taller than the view, no bar draws before Init.
        Assert.DoesNotContain(Draw(list), d => d.StartsWith("texture up"));
        list.Init();
        // The vertical bar sits at x 200 - 10 = 190, and its down button at y 200 - 16 = 184.
        Assert.Contains(Draw(list), d => d.StartsWith("texture up at (190, 0)"));
        Assert.Contains(Draw(list), d => d.StartsWith("texture down at (190, 184)"));

        list.AutoCaclContainRect();
        UiScrollBar bar = (UiScrollBar)typeof(UiScrollCtrl).GetField("_VerticalScroll", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
        // _MaxVal is 500 - 1 and the page is the 200 view height, so the largest offset is 500 -
        // 200 = 300.
        Assert.Equal(499, bar._MaxVal);
        Assert.Equal(200, bar._PageSize);

        // Line step 30, page step 150. Trace: 30, 180, 330 clamped to 300, 270, top 0, bottom 300,
        // page up 150.
        list.SetScrollLine(0, 30);
        list.SetScrollPage(0, 150);
        list.ScrollLineDown();
        AssertFirstRowAt(list, -30);
        Assert.Equal(30, bar._CurPos);
        list.ScrollPageDown();
        AssertFirstRowAt(list, -180);
        list.ScrollPageDown();
        AssertFirstRowAt(list, -300);
        list.ScrollLineUp();
        AssertFirstRowAt(list, -270);
        list.ScrollTop();
        AssertFirstRowAt(list, 0);
        list.ScrollBottom();
        AssertFirstRowAt(list, -300);
        list.ScrollPageUp();
        AssertFirstRowAt(list, -150);
        // Scrolling to show the rect at y 20 moves its top to the view's top (offset 20); the
        // point at 450 is brought to the bottom edge (450 - 200 = 250).
        list.ScrollToView(new UiRect(0, 20, 10, 40));
        AssertFirstRowAt(list, -20);
        list.ScrollToView(new UiOffset(0, 450));
        AssertFirstRowAt(list, -250);
        // 999 clamps to 300, and a horizontal line step leaves the vertical offset alone.
        list.SetScrollOffset(0, 999);
        AssertFirstRowAt(list, -300);
        list.ScrollLineLeft();
        AssertFirstRowAt(list, -300);

        // One 100-high row fits the 200 view, so Init adds no bar and scrolling down stays at 0.
        list.DelAllControl();
        AddRows(list, 1);
        AssertFirstRowAt(list, 0);
        list.Init();
        Assert.DoesNotContain(Draw(list), d => d.StartsWith("texture up"));
        list.ScrollLineDown();
        AssertFirstRowAt(list, 0);
    }

    [Fact]
    public void EachBarButtonIsDrawnOnce()
    {
        UiScrollList list = NewList();
        AddRows(list, 5);
        list.Init();
        List<string> drawn = Draw(list);
        foreach (string button in new[] { "up", "down", "drag" })
            Assert.Single(drawn, d => d.StartsWith("texture " + button + " "));
    }

    [Fact]
    public void AListAwayFromTheOriginScrollsAsAtTheOrigin()
    {
        UiScrollList list = NewList();
        // At y 30 the same offsets apply: 30 - 300 = -270 at the bottom, and 30 - 250 = -220 for
        // the point at 450.
        list.SetPos(40, 30);
        AddRows(list, 5);
        list.Init();
        list.AutoCaclContainRect();
        list.ScrollBottom();
        Assert.Contains(Draw(list), d => d.StartsWith("label \"row0\" at (40, -270)"));
        list.ScrollTop();
        list.ScrollToView(new UiOffset(0, 450));
        Assert.Contains(Draw(list), d => d.StartsWith("label \"row0\" at (40, -220)"));
    }

    [Fact]
    public void RankListStacksItemsAndDrawsTheirTimes()
    {
        UiLocalRankList list = new UiLocalRankList();
        list.mContainRect = new UiRect();
        list.mContainOffset = new UiOffset(8, 10);
        list.mContainSpace = 5;
        list.mItemBackground = Tex("bg", 200, 50);
        list.mItemTime = new UiTimeCount();
        list.mItemTime.SetPos(120, 10);
        list.mMapImageRect = new UiRect(5, 5, 45, 45);
        // Items start 10 down and step 55 (50 high plus 5 space): 10, 65, 120. That matches a
        // height of 10 + 3 × 50 + 2 × 5 + 10 = 180 and a width of 200 + 2 × 8 = 216.
        UiLocalRankItem first = list.AddItem(1);
        list.AddItem(2);
        list.AddItem(3);
        first.SetMapImage(Tex("map", 40, 40));
        list.SetMapBestTime(2, 65.25f);
        // AddItem made ids 1 to 3 only, so 9 matches no item.
        list.SetMapBestTime(9, 1f);
        list.AutoCaclContainRect();
        Assert.Equal(180, list.mContainRect.height);
        Assert.Equal(216, list.mContainRect.width);

        List<string> drawn = Draw(list);
        Assert.Contains(drawn, d => d.StartsWith("texture bg at (0, 120) size 200x50"));
        Assert.Contains(drawn, d => d.StartsWith("texture map at (5, 15) size 40x40"));
        // 65.25 s shows as 1:05.25, at the time control's offset within item 2 (65 + 10 = 75);
        // item 1 has no best time and shows 0:00.00.
        Assert.Contains(drawn, d => d.StartsWith("label \"1:05.25\" at (120, 75)"));
        Assert.Contains(drawn, d => d.StartsWith("label \"0:00.00\" at (120, 20)"));
    }
}
