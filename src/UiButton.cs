/*
 * Draws a button from its normal texture and reports a mouse release inside its rect to the parent
 * page's OnButtonClick. Auto size is on by default and makes the normal texture set the button's
 * width and height, also when Init runs at startup.
 */
using UnityEngine;

[System.Serializable]
public class UiButton : UiControl
{
    public Texture2D mTextureNormal;
    public Texture2D mTextureHover;
    public Texture2D mTexturePressed;
    public Texture2D mTextureDisable;
    /// <summary>
    /// This field is private, so it changes only through the constructors and SetAutoSize.
    /// </summary>
    private bool mAutoSize;

    public UiButton()
    {
        mAutoSize = true;
    }

    /// <summary>
    /// Copies the texture references and the auto-size flag; the base copies the rect, visibility,
    /// alpha and pivot, but not the children.
    /// </summary>
    public UiButton(UiButton other) : base(other)
    {
        mTextureNormal = other.mTextureNormal;
        mTextureHover = other.mTextureHover;
        mTexturePressed = other.mTexturePressed;
        mTextureDisable = other.mTextureDisable;
        mAutoSize = other.mAutoSize;
    }

    public virtual void SetAutoSize(bool autoSize)
    {
        mAutoSize = autoSize;
    }

    public override void Init()
    {
        SetTextureNormal(mTextureNormal);
    }

    /// <summary>
    /// With auto size on, the normal texture gives the button its size.
    /// </summary>
    public virtual void SetTextureNormal(Texture2D texture)
    {
        mTextureNormal = texture;
        if (mAutoSize && texture)
        {
            SetWidth(texture.width);
            SetHeight(texture.height);
        }
    }

    public virtual void SetTextureHover(Texture2D texture)
    {
        mTextureHover = texture;
    }

    public virtual void SetTexturePressed(Texture2D texture)
    {
        mTexturePressed = texture;
    }

    public virtual void SetTextureDisable(Texture2D texture)
    {
        mTextureDisable = texture;
    }

    protected override void Draw(UiRenderState renderState)
    {
        Event e = Event.current;
        if (e.type == EventType.Repaint && mTextureNormal)
        {
            GUI.DrawTexture(GetRect(), mTextureNormal);
        }
        else if (e.type == EventType.MouseUp && GetRect().Contains(e.mousePosition) && GetParentPage())
        {
            // Marking the event as used keeps later controls and pages from handling the same
            // click. The click type passed is always 0.
            e.type = EventType.Used;
            GetParentPage().OnButtonClick(this, 0);
        }
    }
}
