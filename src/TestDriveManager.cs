using System.Collections.Generic;

/// <summary>
/// A second loss in a row on the same career child offers a test drive of a better car.
/// </summary>
[System.Serializable]
public class TestDriveManager
{
    static private TestDriveManager mInstance;
    static public TestDriveManager Instance()
    {
        if (mInstance == null)
            mInstance = new TestDriveManager();
        return mInstance;
    }

    private List<ITestDrive> mListeners = new List<ITestDrive>();
    private CareerChildData mLostChild;
    private int mLossCount;
    private bool mCanTestDrive;
    private bool mRunning;

    public virtual void RegisterNotify(ITestDrive listener)
    {
        if (!mListeners.Contains(listener))
            mListeners.Add(listener);
    }

    public virtual void UnRegisterNotify(ITestDrive listener)
    {
        mListeners.Remove(listener);
    }

    /// <summary>
    /// Counts a loss on the child.
    /// </summary>
    public virtual void BeginDetect(CareerChildData child)
    {
        mLossCount = child == mLostChild ? mLossCount + 1 : 1;
        mLostChild = child;
        mCanTestDrive = mLossCount >= 2;
    }

    /// <summary>
    /// Counts a loss on the child and says whether a test drive is now on offer.
    /// </summary>
    public virtual bool CheckRemindTestDrive(CareerChildData child)
    {
        BeginDetect(child);
        return mCanTestDrive;
    }

    public virtual bool GetCurrentCanTestDrive()
    {
        return mCanTestDrive;
    }

    public virtual void AcceptTestDrive()
    {
        mCanTestDrive = false;
        mLostChild = null;
        mLossCount = 0;
        mRunning = true;
        foreach (ITestDrive listener in mListeners.ToArray())
            listener.AcceptTestDrive();
    }

    /// <summary>
    /// Ends a running test drive; true when one was running.
    /// </summary>
    public virtual bool ResetTestDrive()
    {
        bool wasRunning = mRunning;
        mRunning = false;
        return wasRunning;
    }
}
