/*
 * A lazily created shared cache of frame-animation textures, keyed by name. Initialize reads an
 * XML config whose ELEM entries each give a key, a frame count and a Path child, loads the
 * numbered textures for each one and stores them as FramesData. UiFrameAnim.CreateFromCache reads
 * these entries by key. PurgeFramesCache empties the cache, and Initialize can then fill it again.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UiFramesCache
{
    public UiFramesCache()
    {
        FRAMES_CFG_PATH = "config/Frames/PreloadFrames";
        mFramesCache = new Dictionary<string , FramesData>();	
    }
	
    static private UiFramesCache mInstance;
    static public UiFramesCache Instance(){
        if(mInstance == null)
            mInstance = new UiFramesCache();
        return mInstance;
    }
	
    public virtual void Initialize(){
        PreloadFramesTexture(FRAMES_CFG_PATH);
    }
		
    public virtual FramesData GetFramesData(string frameKey){
        // An unknown key gives null instead of throwing, and UiFrameAnim checks for that.
        if(mFramesCache.ContainsKey(frameKey))
            return mFramesCache[frameKey];
        else
            return null;
    }
	
    public virtual void PurgeFramesCache(){
        mFramesCache.Clear();
    }

    private void PreloadFramesTexture(string cfgPath){
        ConfigXml cfg = new ConfigXml(cfgPath);
        if(!cfg.IsValid())
            return ;
        if(!cfg.FindNode("FRAMES"))
            return ;
        if(!cfg.IntoNode())
            return ;
        while(cfg.FindNode("ELEM")){
            string key = cfg.GetAttrib("key");
            uint totalFrames = cfg.GetAttrib_UInt("totalFrames" , 0);
            // Entries with no frame count, an empty key or a key already cached are skipped, so
            // the first ELEM with a key wins. IntoNode is evaluated last, so skipped entries are
            // never entered.
            if(totalFrames == 0 || key == string.Empty || mFramesCache.ContainsKey(key) || !cfg.IntoNode()){
                continue;
            }
            FramesData fd = new FramesData();	
            if(cfg.FindNode("Path")){
                PreloadTextures(cfg.GetData() , (int)totalFrames , fd);
            }
            // An entry whose textures all fail to load is not cached.
            if(fd.GetFramesCount() > 0 )
                mFramesCache.Add(key , fd);
            // Leaves the ELEM entered by IntoNode before the next ELEM is looked for.
            cfg.OutNode();
        }
    }
	
    private void PreloadTextures(string frameName , int totalFrame , FramesData fd){
        int i = 0;
        int id = 1;
        string tName = frameName+id;
        Texture2D tex = ObjectLoader.LoadTexture2D(tName);
        // Uses the same naming as UiFrameAnim.InitFrameTextures: names end in 1, 2 and so on, and
        // loading stops at the first missing texture or after totalFrame textures.
        while(tex && i < totalFrame){
            fd.AddToList(tex);
            id++;
            i++;
            tName = frameName+id;
            tex = ObjectLoader.LoadTexture2D(tName);
        }
    }
	
    readonly string FRAMES_CFG_PATH ;
    protected Dictionary<string , FramesData> mFramesCache ;
	
    public virtual void Main(){}
}
