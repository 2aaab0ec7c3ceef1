/*
 * Writes toasts and warning dialogs to the Unity log through one lazily created instance.
 */
using UnityEngine;

/// <summary>
/// The platform's toasts and dialogs, shown through the log.
/// </summary>
[System.Serializable]
public class SystemCaller
{
    static private SystemCaller mInstance;
    static public SystemCaller Instance()
    {
        if (mInstance == null)
            mInstance = new SystemCaller();
        return mInstance;
    }

    public virtual void CreateToast(string text)
    {
        Debug.Log("[toast] " + text);
    }

    /// <summary>
    /// The line count and duration are ignored; only the text is logged.
    /// </summary>
    public virtual void CreateToast(string text, int lines, int milliseconds)
    {
        CreateToast(text);
    }

    public virtual void CreateWarningDialog(CallSysDialog dialog)
    {
        // The title, text and OK label go into one log line.
        Debug.Log("[dialog] " + dialog.mTitle + ": " + dialog.mText + " [" + dialog.mOKText + "]");
    }
}
