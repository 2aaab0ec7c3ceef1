using UnityEngine;

[System.Serializable]
public class CareerManager
{
    static private CareerManager mInstance;
    static public CareerManager Instance()
    {
        if (mInstance == null)
            mInstance = new CareerManager();
        return mInstance;
    }

    public const int MSG_FIRST_FINISH = 1301;

    public virtual bool IsNeedRemindFinish()
    {
        return PlayerPrefs.GetInt("RemindFinish", 0) == 1;
    }

    public virtual void RemindFirstFinish()
    {
        PlayerPrefs.SetInt("RemindFinish", 0);
        SystemCaller.Instance().CreateToast(GameMessageManager.Instance().GetString(MSG_FIRST_FINISH));
    }
}
