/*
 * Holds a text, empty by default, and draws it as a plain GUI label at its rect; it draws only on
 * repaint events.
 */
using UnityEngine;

[System.Serializable]
public class UiLabel : UiControl
{
    public string mText;

    public UiLabel()
    {
        mText = string.Empty;
    }

    public virtual void SetText(string text)
    {
        mText = text;
    }

    public virtual string GetText()
    {
        return mText;
    }

    protected override void Draw(UiRenderState renderState)
    {
        if (Event.current.type == EventType.Repaint)
            GUI.Label(GetRect(), mText);
    }
}
