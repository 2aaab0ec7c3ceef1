using System.Collections.Generic;

/// <summary>
/// A scroll control whose content is a column of controls.
/// </summary>
[System.Serializable]
public class UiScrollList : UiScrollCtrl
{
    private List<UiControl> mControls;
    private UiRect mContainRect;

    public UiScrollList()
    {
        mControls = new List<UiControl>();
        mContainRect = new UiRect();
    }

    /// <summary>
    /// The control is started with the list's page, so its clicks reach that page.
    /// </summary>
    public virtual void AddControl(UiControl control)
    {
        mControls.Add(control);
        control.Startup(GetParentPage());
    }

    public virtual void DelAllControl()
    {
        mControls.Clear();
    }

    /// <summary>
    /// Stacks the controls top to bottom and sizes the content to hold them.
    /// </summary>
    public virtual void AutoCaclContainRect()
    {
        mContainRect = new UiRect();
        foreach (UiControl control in mControls)
        {
            control.SetPos(0f, mContainRect.height);
            mContainRect.height += (int)control.GetHeight();
            if (control.GetWidth() > mContainRect.width)
                mContainRect.width = (int)control.GetWidth();
        }
        SetContainSize(mContainRect.width, mContainRect.height);
    }

    public virtual UiRect GetContainRect()
    {
        return new UiRect(mContainRect);
    }

    protected override void DrawContain(UiRenderState renderState)
    {
        foreach (UiControl control in mControls.ToArray())
            control.Render(renderState);
    }
}
