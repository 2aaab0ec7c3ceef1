/*
 * Base of the UI tree. A control has a rect, visibility, alpha, pivot scale and rotation,
 * children, and running timed actions. Startup links every control in a subtree to its page and
 * builds its children, and Init runs only after the subtree is started. Render sets the GUI alpha
 * and the pivot transform, then calls Draw; the base Draw renders the children in a GUI group at
 * the rect. StepUiActions and StopUiActions walk the same tree.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UiControl
{
    public string mName;
    public Rect mRect;
    private bool mVisible;
    private float mAlpha;
    private float mPivotRotate;
    private Vector2 mPivotScale;
    private List<UiControl> mChildren;
    private List<UiFiniteTimeAction> mActions;
    private UiPage mParentPage;

    /// <summary>
    /// A new control is visible, fully opaque, unscaled and unrotated, with an empty name and rect.
    /// </summary>
    public UiControl()
    {
        mName = string.Empty;
        mVisible = true;
        mAlpha = 1f;
        mPivotScale = new Vector2(1f, 1f);
        mChildren = new List<UiControl>();
        mActions = new List<UiFiniteTimeAction>();
    }

    /// <summary>
    /// Copies only the control's own state. The copy starts with no children, actions or page, and
    /// GetParentPage returns null until it goes through Startup.
    /// </summary>
    public UiControl(UiControl other) : this()
    {
        mName = other.mName;
        mRect = other.mRect;
        mVisible = other.mVisible;
        mAlpha = other.mAlpha;
        mPivotRotate = other.mPivotRotate;
        mPivotScale = other.mPivotScale;
    }

    public virtual void AddChild(UiControl child)
    {
        // A null child, or one already present, is ignored, so a child is drawn at most once per
        // parent.
        if (child != null && !mChildren.Contains(child))
            mChildren.Add(child);
    }

    public virtual void DeleteChild(UiControl child)
    {
        mChildren.Remove(child);
    }

    public virtual void CreateChild()
    {
    }

    public virtual void Init()
    {
    }

    /// <summary>
    /// Renders the children inside the control's rect; a control that overrides it draws its children itself.
    /// </summary>
    protected virtual void Draw(UiRenderState renderState)
    {
        // The group makes child rects relative to this control's rect and clips them to it.
        GUI.BeginGroup(mRect);
        foreach (UiControl child in mChildren.ToArray())
            child.Render(renderState);
        GUI.EndGroup();
    }

    public virtual void Startup(UiPage page)
    {
        mParentPage = page;
        // CreateChild runs first, so children it adds are started too; Init runs last, after the
        // whole subtree has its page.
        CreateChild();
        foreach (UiControl child in mChildren.ToArray())
            child.Startup(page);
        Init();
    }

    public virtual UiPage GetParentPage()
    {
        return mParentPage;
    }

    /// <summary>
    /// The control and its children inherit the parent's alpha, and its pivot scale and rotation
    /// about the centre of its rect.
    /// </summary>
    public virtual void Render(UiRenderState renderState)
    {
        if (!mVisible)
            return;
        // Alpha multiplies down the tree; for example, a page at 0.5 and a control at 0.5 draw the
        // content at 0.25.
        UiRenderState state = new UiRenderState(renderState.mAlpha * mAlpha);
        Color oldColor = GUI.color;
        Matrix4x4 oldMatrix = GUI.matrix;
        // The pivot is the rect's centre in the parent's coordinates; for example, a rect at 10,20
        // of size 100 by 40 gives 60,40.
        Vector2 pivot = new Vector2(mRect.x + mRect.width / 2f, mRect.y + mRect.height / 2f);
        GUIUtility.ScaleAroundPivot(mPivotScale, pivot);
        GUIUtility.RotateAroundPivot(mPivotRotate, pivot);
        GUI.color = new Color(oldColor.r, oldColor.g, oldColor.b, state.mAlpha);
        Draw(state);
        // Scale and rotation add to GUI.matrix, so a child's transform stacks on its parent's.
        // Restoring the saved matrix and colour keeps the siblings unaffected.
        GUI.matrix = oldMatrix;
        GUI.color = oldColor;
    }

    /// <summary>
    /// This control or the first of its descendants with that name.
    /// </summary>
    public virtual UiControl FindControl(string name)
    {
        // Searches depth first, the control itself before its children, so the first match in that
        // order wins; returns null when none matches.
        if (mName == name)
            return this;
        foreach (UiControl child in mChildren)
        {
            UiControl found = child.FindControl(name);
            if (found != null)
                return found;
        }
        return null;
    }

    public virtual Rect GetRect()
    {
        return mRect;
    }

    /// <summary>
    /// The control's rect in its own coordinates: at 0, 0, with its width and height.
    /// </summary>
    public virtual UiRect GetUiRect()
    {
        UiRect rect = new UiRect();
        // Width and height are cut to whole numbers, so 12.9 becomes 12; x and y stay at their
        // default of 0.
        rect.width = (int)mRect.width;
        rect.height = (int)mRect.height;
        return rect;
    }

    public virtual Vector2 GetPos()
    {
        return new Vector2(mRect.x, mRect.y);
    }

    public virtual void SetPos(Vector2 pos)
    {
        SetPos(pos.x, pos.y);
    }

    public virtual void SetPos(float x, float y)
    {
        mRect.x = x;
        mRect.y = y;
    }

    public virtual void SetX(float x)
    {
        mRect.x = x;
    }

    public virtual void SetY(float y)
    {
        mRect.y = y;
    }

    public virtual void SetWidth(float width)
    {
        mRect.width = width;
    }

    public virtual void SetHeight(float height)
    {
        mRect.height = height;
    }

    public virtual float GetWidth()
    {
        return mRect.width;
    }

    public virtual float GetHeight()
    {
        return mRect.height;
    }

    public virtual void Show()
    {
        mVisible = true;
    }

    public virtual void Hide()
    {
        mVisible = false;
    }

    public virtual void SetVisible(bool visible)
    {
        mVisible = visible;
    }

    public virtual bool IsVisible()
    {
        return mVisible;
    }

    public virtual void SetAlpha(float alpha)
    {
        mAlpha = alpha;
    }

    public virtual float GetAlpha()
    {
        return mAlpha;
    }

    public virtual float GetPivotRotate()
    {
        return mPivotRotate;
    }

    public virtual void SetPivotRotate(float angle)
    {
        mPivotRotate = angle;
    }

    public virtual Vector2 GetPivotScale()
    {
        return mPivotScale;
    }

    public virtual void SetPivotScale(float sx, float sy)
    {
        mPivotScale = new Vector2(sx, sy);
    }

    public virtual void RunUiAction(UiFiniteTimeAction action)
    {
        // The action starts at once with this control as its target, and then advances with each
        // StepUiActions call.
        action.StartWithTarget(this);
        mActions.Add(action);
    }

    /// <summary>
    /// Stops and drops the running actions of this control and its children.
    /// </summary>
    public virtual void StopUiActions()
    {
        foreach (UiFiniteTimeAction action in mActions.ToArray())
            action.Stop();
        // The list is cleared after the stops, so unfinished actions do not carry over.
        mActions.Clear();
        foreach (UiControl child in mChildren.ToArray())
            child.StopUiActions();
    }

    /// <summary>
    /// Steps every running action of this control and its children, and drops the finished ones.
    /// </summary>
    public virtual void StepUiActions(float deltaTime)
    {
        foreach (UiFiniteTimeAction action in mActions.ToArray())
        {
            // Each action is stepped and, once done, stopped and removed in the same frame; the
            // loop walks a copy, so the list can change during it.
            action.Step(deltaTime);
            if (action.IsDone())
            {
                action.Stop();
                mActions.Remove(action);
            }
        }
        foreach (UiControl child in mChildren.ToArray())
            child.StepUiActions(deltaTime);
    }

    public virtual void Main()
    {
    }
}
