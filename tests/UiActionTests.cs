/*
 * Runs UI actions on bare UiControls, steps them in fixed time slices, and checks position,
 * rotation, scale and visibility at chosen points. Several actions started on one control run
 * together, each driving its own property. A sequence hands leftover time on to its next child, a
 * spawn lasts as long as its longest child, and a reversed sequence undoes its moves. Elastic
 * easing may overshoot but ends on the target.
 */
using UnityEngine;
using Xunit;

public class UiActionTests : GameTest
{
    /// <summary>
    /// A control placed at a point, with no page or parent.
    /// </summary>
    static UiControl At(float x, float y)
    {
        UiControl control = new UiControl();
        control.SetPos(x, y);
        return control;
    }

    [Fact]
    public void ActionsRunOnAControlAndEndWhereTheyShould()
    {
        UiControl control = At(10, 20);
        control.RunUiAction(UiMoveBy.Create(1f, 100f, -20f));
        StepControl(control, 2, 0.25f);
        // MoveBy (100, -20) over 1 s is half done after two 0.25 s steps: (10 + 50, 20 - 10) =
        // (60, 10).
        Assert.Equal(new Vector2(60, 10), control.GetPos());
        StepControl(control, 3, 0.25f);
        // Three more steps reach 1.25 s, past the duration, yet it stops at (110, 0): progress is
        // clamped, so the move never passes its offset.
        Assert.Equal(new Vector2(110, 0), control.GetPos());

        control.RunUiAction(UiMoveTo.Create(0.5f, new Vector2(-5, 5)));
        control.RunUiAction(UiRotateBy.Create(0.5f, 90f));
        control.RunUiAction(UiScaleTo.Create(0.5f, 2f, 3f));
        // All three actions started together finish within the same two 0.25 s steps.
        StepControl(control, 2, 0.25f);
        Assert.Equal(new Vector2(-5, 5), control.GetPos());
        Assert.Equal(90f, control.GetPivotRotate());
        Assert.Equal(new Vector2(2, 3), control.GetPivotScale());

        // From 90, the rotation reads back as -10, the same heading as 350, turning 100 degrees
        // rather than 260.
        control.RunUiAction(UiRotateTo.Create(1f, 350f));
        control.RunUiAction(UiScaleBy.Create(1f, 0.5f));
        // Two jumps of height 30 over 1 s while moving 40 across: after 0.25 s the first jump
        // peaks at (-5 + 10, 5 + 30) = (5, 35).
        control.RunUiAction(UiJumpBy.Create(1f, new Vector2(40, 0), 30f, 2));
        StepControl(control, 1, 0.25f);
        Assert.Equal(new Vector2(5, 35), control.GetPos());
        StepControl(control, 3, 0.25f);
        Assert.Equal(new Vector2(35, 5), control.GetPos());
        Assert.Equal(-10f, control.GetPivotRotate());
        // ScaleBy 0.5 multiplies the earlier (2, 3) down to (1, 1.5).
        Assert.Equal(new Vector2(1, 1.5f), control.GetPivotScale());

        control.RunUiAction(UiJumpTo.Create(0.5f, new Vector2(0, 0), 10f, 1));
        // Instant actions such as Hide take effect during a step alongside the running jump.
        control.RunUiAction(UiHide.Create());
        StepControl(control, 2, 0.25f);
        Assert.Equal(new Vector2(0, 0), control.GetPos());
        Assert.False(control.IsVisible());
        control.RunUiAction(UiShow.Create());
        control.RunUiAction(UiPlace.Create(new Vector2(7, 8)));
        StepControl(control, 1, 0.1f);
        Assert.True(control.IsVisible());
        Assert.Equal(new Vector2(7, 8), control.GetPos());
    }

    [Fact]
    public void SequenceSplitsProgressAndAppliesASkippedFirstChild()
    {
        UiControl control = At(0, 0);
        // The children take 1 s and 3 s. After 0.5 s: (50, 0). After 2.5 s the first is done and
        // the second has run 1.5 of 3 s: (100, 150). After 4.5 s: (100, 300).
        control.RunUiAction(UiSequence.Create(UiMoveBy.Create(1f, 100f, 0f), UiMoveBy.Create(3f, 0f, 300f)));
        StepControl(control, 1, 0.5f);
        Assert.Equal(new Vector2(50, 0), control.GetPos());
        StepControl(control, 1, 2f);
        Assert.Equal(new Vector2(100, 150), control.GetPos());
        StepControl(control, 1, 2f);
        Assert.Equal(new Vector2(100, 300), control.GetPos());

        UiControl jumped = At(0, 0);
        jumped.Hide();
        // One 1.5 s step passes the move and the instant Show, and Show is still applied; the
        // delay then has 0.5 of its 1 s left.
        UiSequence skip = UiSequence.Create(UiMoveBy.Create(1f, 10f, 0f), UiShow.Create(), UiDelayTime.Create(1f));
        jumped.RunUiAction(skip);
        StepControl(jumped, 1, 1.5f);
        Assert.Equal(new Vector2(10, 0), jumped.GetPos());
        Assert.True(jumped.IsVisible());
        Assert.False(skip.IsDone());
        StepControl(jumped, 1, 0.5f);
        Assert.True(skip.IsDone());
    }

    [Fact]
    public void SpawnRunsBothOverTheLongerDurationAndReverseUndoes()
    {
        UiControl control = At(0, 0);
        // The spawn lasts 2 s, as long as the move. The first 0.5 s step finishes the fade while
        // the move is a quarter done: x = 25.
        UiSpawn spawn = UiSpawn.Create(new UiFiniteTimeAction[] { UiMoveBy.Create(2f, 100f, 0f), UiFadeIn.Create(0.5f) });
        Assert.Equal(2f, spawn.GetDuration());
        control.SetAlpha(0f);
        control.RunUiAction(spawn);
        StepControl(control, 1, 0.5f);
        Assert.Equal(1f, control.GetAlpha());
        Assert.Equal(new Vector2(25, 0), control.GetPos());
        StepControl(control, 3, 0.5f);
        Assert.Equal(new Vector2(100, 0), control.GetPos());

        // Reversing keeps the 1.5 s total and turns the move into (0, -50), so three 0.5 s steps
        // go from y 0 to -50.
        UiFiniteTimeAction back = UiSequence.Create(UiMoveBy.Create(1f, 0f, 50f), UiDelayTime.Create(0.5f)).Reverse();
        Assert.Equal(1.5f, back.GetDuration());
        control.RunUiAction(back);
        StepControl(control, 3, 0.5f);
        Assert.Equal(new Vector2(100, -50), control.GetPos());
    }

    [Fact]
    public void ElasticEaseOvershootsAndEndsOnTheTarget()
    {
        UiControl control = At(0, 0);
        // Eight 0.125 s steps cover exactly the 1 s duration, so the last sample lands on the
        // target.
        control.RunUiAction(UiEaseElasticOut.Create(UiMoveTo.Create(1f, new Vector2(100, 0)), 0.35f));
        float highest = 0f;
        for (int i = 0; i < 8; i++)
        {
            control.StepUiActions(0.125f);
            highest = Mathf.Max(highest, control.GetPos().x);
        }
        Assert.True(highest > 100f);
        Assert.Equal(new Vector2(100, 0), control.GetPos());

        UiDelayTime delay = UiDelayTime.Create(0.5f);
        control.RunUiAction(delay);
        // The delay is not done at 0.4 s, is done at 0.5 s, and leaves the position alone.
        StepControl(control, 1, 0.4f);
        Assert.False(delay.IsDone());
        StepControl(control, 1, 0.1f);
        Assert.True(delay.IsDone());
        Assert.Equal(new Vector2(100, 0), control.GetPos());
    }
}
