/*
 * A control that holds a time in seconds and draws it as text in its rect, on repaint events only;
 * CopyFrom takes over another count's rect and time.
 */
using UnityEngine;

[System.Serializable]
public class UiTimeCount : UiControl
{
    private float mTime;

    public virtual void SetTime(float seconds)
    {
        mTime = seconds;
    }

    /// <summary>
    /// Takes the other count's place and time.
    /// </summary>
    public virtual void CopyFrom(UiTimeCount other)
    {
        mRect = other.mRect;
        mTime = other.mTime;
    }

    /// <summary>
    /// Minutes:seconds.hundredths, so 65.25 seconds gives "1:05.25".
    /// </summary>
    public virtual string GetTimeText()
    {
        // Rounds to whole hundredths first, so 59.999 s becomes 6000 and shows "1:00.00" rather
        // than "0:60.00".
        int hundredths = (int)System.Math.Round(mTime * 100f);
        return string.Format("{0}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
    }

    protected override void Draw(UiRenderState renderState)
    {
        if (Event.current.type == EventType.Repaint)
            GUI.Label(GetRect(), GetTimeText());
    }
}
