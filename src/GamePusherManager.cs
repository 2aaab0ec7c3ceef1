/// <summary>
/// Passes the request to show a push unit straight to PushAdSdk, through one shared instance.
/// </summary>
[System.Serializable]
public class GamePusherManager
{
    static private GamePusherManager mInstance;
    static public GamePusherManager Instance()
    {
        if (mInstance == null)
            mInstance = new GamePusherManager();
        return mInstance;
    }

    public virtual void GameShowPushUnit()
    {
        PushAdSdk.ShowPushUnit();
    }
}
