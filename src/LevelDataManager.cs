/*
 * Reads each ELEM's mapId from the LevelData config into a dictionary keyed by map id; GetData
 * looks a track up by that id.
 */
using System.Collections.Generic;

/// <summary>
/// The tracks, from config/Level/LevelData.
/// </summary>
[System.Serializable]
public class LevelDataManager
{
    private Dictionary<int, LevelData> mLevels = new Dictionary<int, LevelData>();

    public LevelDataManager()
    {
        ConfigXml cfg = new ConfigXml("config/Level/LevelData");
        if (!cfg.FindNode("LEVELS") || !cfg.IntoNode())
            return;
        while (cfg.FindNode("ELEM"))
        {
            LevelData level = new LevelData();
            level.mMapId = (int)cfg.GetAttrib_UInt("mapId", 0);
            // Each element is keyed by its own map id, so a repeated id keeps only the last
            // element.
            mLevels[level.mMapId] = level;
        }
    }

    /// <summary>
    /// Null for an unknown map.
    /// </summary>
    public virtual LevelData GetData(int mapId)
    {
        LevelData level;
        return mLevels.TryGetValue(mapId, out level) ? level : null;
    }
}
