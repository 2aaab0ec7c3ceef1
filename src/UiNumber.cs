/*
 * Holds an integer, 0 until set, and draws it in decimal as a GUI label at its rect on repaint.
 */
using UnityEngine;

[System.Serializable]
public class UiNumber : UiControl
{
    private int mCurValue;

    public virtual void SetCurValue(int value)
    {
        mCurValue = value;
    }

    public virtual int GetCurValue()
    {
        return mCurValue;
    }

    protected override void Draw(UiRenderState renderState)
    {
        if (Event.current.type == EventType.Repaint)
            GUI.Label(GetRect(), mCurValue.ToString());
    }
}
