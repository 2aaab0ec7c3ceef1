/*
 * Loads the lose tips from config on first use of the shared instance and hands them out in a
 * cycle.
 */
using System.Collections.Generic;

/// <summary>
/// Tips for a lost race, from config/Tips/LoseTips, given in turn.
/// </summary>
[System.Serializable]
public class HelpTipsManager
{
    static private HelpTipsManager mInstance;
    static public HelpTipsManager Instance()
    {
        if (mInstance == null)
            mInstance = new HelpTipsManager();
        return mInstance;
    }

    private List<string> mTips = new List<string>();
    private int mNext;

    public HelpTipsManager()
    {
        ConfigXml cfg = new ConfigXml("config/Tips/LoseTips");
        if (!cfg.FindNode("TIPS") || !cfg.IntoNode())
            return;
        while (cfg.FindNode("ELEM"))
            mTips.Add(cfg.GetAttrib("text"));
    }

    public virtual string GetLoseTips()
    {
        // Keeps the modulo below from dividing by zero when no tips loaded.
        if (mTips.Count == 0)
            return string.Empty;
        // Cycles in config order: with three tips, successive calls return tips 0, 1, 2, then 0
        // again.
        return mTips[mNext++ % mTips.Count];
    }
}
