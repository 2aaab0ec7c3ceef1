/*
 * Tracks task ids in three lists: finished, accepted and popped, where popped holds the finished
 * ids already shown on the task page. Accepting needs a finished id, and TaskOverDue never drops
 * an accepted one, so accepted stays inside finished. Finishing and accepting ignore repeats and
 * notify every ITask listener. The counts and the pop check are worked out from the lists on each
 * call. Only the disable flag is read from PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TaskManager
{
    static private TaskManager mInstance;
    static public TaskManager Instance()
    {
        if (mInstance == null)
            mInstance = new TaskManager();
        return mInstance;
    }

    private List<ITask> mListeners = new List<ITask>();
    private List<uint> mFinished = new List<uint>();
    private List<uint> mAccepted = new List<uint>();
    private List<uint> mPopped = new List<uint>();

    public virtual void RegisterNotify(ITask listener)
    {
        if (!mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public virtual void UnRegisterNotify(ITask listener)
    {
        mListeners.Remove(listener);
    }

    /// <summary>
    /// Finished tasks whose reward is not yet accepted.
    /// </summary>
    public virtual uint GetCanAcceptCnt()
    {
        // Counts the finished ids that are not accepted; for example, finished 1, 2, 3 with 2
        // accepted gives 2.
        return (uint)mFinished.FindAll(id => !mAccepted.Contains(id)).Count;
    }

    public virtual bool IsTaskSysDisable()
    {
        return PlayerPrefs.GetInt("TaskSysDisable", 0) == 1;
    }

    public virtual bool CheckIFPopTaskUI()
    {
        // True when some finished task has not yet been shown by PopTaskUI.
        return mFinished.Exists(id => !mPopped.Contains(id));
    }

    public virtual void PopTaskUI()
    {
        // Replaces the popped list with a copy of the finished list, so every task finished so far
        // counts as shown.
        mPopped = new List<uint>(mFinished);
        Singleton<UiManager>.Instance().GetUiPage(typeof(UipTask)).ShowModal();
    }

    public virtual void FinishTask(uint id)
    {
        if (mFinished.Contains(id))
            return;
        mFinished.Add(id);
        foreach (ITask listener in mListeners.ToArray())
            listener.OnTaskFinished(id);
    }

    public virtual void AcceptTask(uint id)
    {
        if (!mFinished.Contains(id) || mAccepted.Contains(id))
            return;
        mAccepted.Add(id);
        foreach (ITask listener in mListeners.ToArray())
            listener.OnTaskAccepted(id);
    }

    /// <summary>
    /// An overdue task can no longer be accepted.
    /// </summary>
    public virtual void TaskOverDue(uint id)
    {
        // An accepted task keeps its finished entry; listeners are told either way, but without
        // the id.
        if (!mAccepted.Contains(id))
            mFinished.Remove(id);
        foreach (ITask listener in mListeners.ToArray())
            listener.OnTaskOverDue();
    }
}
