using UnityEngine;

[System.Serializable]
public class UiBox : UiControl
{
    public Texture2D mTexture;

    public virtual void SetTexture(Texture2D texture)
    {
        mTexture = texture;
    }

    public virtual Texture2D GetTexture()
    {
        return mTexture;
    }

    /// <summary>
    /// Pops the box in from a larger scale back to its own size.
    /// </summary>
    public virtual void PlayScaleAnim()
    {
        SetPivotScale(2f, 2f);
        RunUiAction(UiScaleTo.Create(0.3f, 1f));
    }

    public virtual void PlayFadeAnim()
    {
        SetAlpha(0f);
        RunUiAction(UiFadeIn.Create(0.3f));
    }

    protected override void Draw(UiRenderState renderState)
    {
        if (Event.current.type == EventType.Repaint && mTexture)
            GUI.DrawTexture(GetRect(), mTexture);
    }
}
