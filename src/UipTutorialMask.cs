using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Covers the screen but for a hole over its guest controls, with an arrow pointing at one.
/// </summary>
[System.Serializable]
public class UipTutorialMask : UiPage
{
    public UiBox mMask;
    public UiBox mArrow;
    private List<UiControl> mGuests = new List<UiControl>();

    public override void CreateChild()
    {
        AddControl(mMask);
        AddControl(mArrow);
    }

    /// <summary>
    /// While shown, the mask lies over every other page.
    /// </summary>
    public override bool IsModal()
    {
        return true;
    }

    /// <summary>
    /// A click outside the hole is used up, so only the guest controls get clicks.
    /// </summary>
    public override void Render()
    {
        base.Render();
        Event e = Event.current;
        if (IsVisible() && e.type == EventType.MouseUp && !mMask.GetRect().Contains(e.mousePosition))
            e.type = EventType.Used;
    }

    public virtual void AddGuestControl(UiControl control)
    {
        if (control != null && !mGuests.Contains(control))
            mGuests.Add(control);
    }

    public virtual void ClearGuestControl()
    {
        mGuests.Clear();
    }

    public virtual void SetArrowPoint(UiControl control)
    {
        if (control != null)
            mArrow.SetPos(control.GetPos());
    }

    /// <summary>
    /// The mask's hole becomes the rect that holds every guest control.
    /// </summary>
    public virtual void RefreshMask()
    {
        Rect hole = new Rect();
        for (int i = 0; i < mGuests.Count; i++)
        {
            Rect r = mGuests[i].GetRect();
            if (i == 0)
            {
                hole = r;
                continue;
            }
            float right = Mathf.Max(hole.x + hole.width, r.x + r.width);
            float bottom = Mathf.Max(hole.y + hole.height, r.y + r.height);
            hole.x = Mathf.Min(hole.x, r.x);
            hole.y = Mathf.Min(hole.y, r.y);
            hole.width = right - hole.x;
            hole.height = bottom - hole.y;
        }
        mMask.mRect = hole;
    }
}
