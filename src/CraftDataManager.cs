using System.Collections.Generic;

/// <summary>
/// The cars of the game, from config/Craft/CraftData.
/// </summary>
[System.Serializable]
public class CraftDataManager
{
    private CraftData[] mAllData;

    public CraftDataManager()
    {
        List<CraftData> list = new List<CraftData>();
        ConfigXml cfg = new ConfigXml("config/Craft/CraftData");
        if (cfg.FindNode("CRAFTS") && cfg.IntoNode())
        {
            while (cfg.FindNode("ELEM"))
            {
                CraftData data = new CraftData();
                data.mId = (int)cfg.GetAttrib_UInt("id", 0);
                list.Add(data);
            }
        }
        if (list.Count > 0)
            mAllData = list.ToArray();
    }

    /// <summary>
    /// Null when there are no cars.
    /// </summary>
    public virtual CraftData[] GetAllData()
    {
        return mAllData;
    }
}
