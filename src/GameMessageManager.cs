/*
 * Loads each ELEM's id and text from the GameMessage config into a dictionary on first use of the
 * shared instance; GetString looks them up.
 */
using System.Collections.Generic;

/// <summary>
/// The game's texts by id, from config/Message/GameMessage.
/// </summary>
[System.Serializable]
public class GameMessageManager
{
    static private GameMessageManager mInstance;
    static public GameMessageManager Instance()
    {
        if (mInstance == null)
            mInstance = new GameMessageManager();
        return mInstance;
    }

    private Dictionary<int, string> mMessages = new Dictionary<int, string>();

    public GameMessageManager()
    {
        ConfigXml cfg = new ConfigXml("config/Message/GameMessage");
        // A missing asset or node leaves the dictionary empty, so every lookup gives an empty
        // string.
        if (!cfg.FindNode("MESSAGES") || !cfg.IntoNode())
            return;
        while (cfg.FindNode("ELEM"))
            mMessages[(int)cfg.GetAttrib_UInt("id", 0)] = cfg.GetAttrib("text");
    }

    /// <summary>
    /// Empty for an unknown id.
    /// </summary>
    public virtual string GetString(int id)
    {
        string text;
        return mMessages.TryGetValue(id, out text) ? text : string.Empty;
    }
}
