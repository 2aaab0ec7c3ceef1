using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A screen of controls. UiManager updates and renders it while it is visible.
/// </summary>
[System.Serializable]
public class UiPage : MonoBehaviour
{
    private List<UiControl> mControls = new List<UiControl>();
    private bool mVisible;
    private bool mModal;
    private float mAlpha = 1f;
    private Vector2 mScale = new Vector2(1f, 1f);

    public virtual void AddControl(UiControl control)
    {
        if (control != null)
            mControls.Add(control);
    }

    public virtual void AddControl(UiControl[] controls)
    {
        foreach (UiControl control in controls)
            AddControl(control);
    }

    /// <summary>
    /// Searches the page's controls and their children by name.
    /// </summary>
    public virtual UiControl GetControl(string name)
    {
        foreach (UiControl control in mControls)
        {
            UiControl found = control.FindControl(name);
            if (found != null)
                return found;
        }
        return null;
    }

    public virtual void Startup()
    {
        CreateChild();
        foreach (UiControl control in mControls.ToArray())
            control.Startup(this);
        Init();
    }

    public virtual void CreateChild()
    {
    }

    protected virtual void Init()
    {
    }

    public virtual void Show()
    {
        if (mVisible)
            return;
        mVisible = true;
        OnShow();
    }

    /// <summary>
    /// Shows the page above the pages that are not modal.
    /// </summary>
    public virtual void ShowModal()
    {
        mModal = true;
        Show();
    }

    /// <summary>
    /// Its controls' running actions stop, so they do not resume beside new ones on the next show.
    /// </summary>
    public virtual void Hide()
    {
        if (!mVisible)
            return;
        mVisible = false;
        mModal = false;
        foreach (UiControl control in mControls.ToArray())
            control.StopUiActions();
        OnHide();
    }

    public virtual bool IsVisible()
    {
        return mVisible;
    }

    public virtual bool IsModal()
    {
        return mModal;
    }

    public virtual float GetWidth()
    {
        return Screen.width;
    }

    public virtual void SetPageAlpha(float alpha)
    {
        mAlpha = alpha;
    }

    public virtual void SetPageScale(float sx, float sy)
    {
        mScale = new Vector2(sx, sy);
    }

    public virtual Vector2 GetPageScale()
    {
        return mScale;
    }

    protected virtual void OnShow()
    {
    }

    public virtual void OnHide()
    {
    }

    public virtual void Tick(float deltaTime)
    {
    }

    /// <summary>
    /// The page's frame: its own Tick, then its controls' actions.
    /// </summary>
    public virtual void StepPage(float deltaTime)
    {
        Tick(deltaTime);
        foreach (UiControl control in mControls.ToArray())
            control.StepUiActions(deltaTime);
    }

    public virtual void Render()
    {
        if (!mVisible)
            return;
        Matrix4x4 oldMatrix = GUI.matrix;
        GUIUtility.ScaleAroundPivot(mScale, new Vector2(Screen.width / 2f, Screen.height / 2f));
        UiRenderState state = new UiRenderState(mAlpha);
        foreach (UiControl control in mControls.ToArray())
            control.Render(state);
        GUI.matrix = oldMatrix;
    }

    public virtual void AnimCallBack(UiPageAnimationManager.AnimInfo animInfo)
    {
    }

    public virtual void OnButtonClick(UiButton button, int type)
    {
    }

    protected virtual void OnPageDestroy()
    {
    }

    // The engine's message when the page's object is destroyed.
    private void OnDestroy()
    {
        OnPageDestroy();
    }

    public virtual void Main()
    {
    }
}
