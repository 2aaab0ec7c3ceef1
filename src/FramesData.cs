/*
 * Holds the ordered textures of one frame animation; the cache fills it with AddToList and
 * animations take a copy of it through CopyToList.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class FramesData
{
    public FramesData()
    {
        mFramesList = new List<Texture2D>();
    }
	
    public virtual uint GetFramesCount(){
        return (uint)mFramesList.Count;
    }
	
    public virtual void AddToList(Texture2D tex){
        mFramesList.Add(tex);
    }

    public virtual void RemoveFromList(Texture2D tex){
        mFramesList.Remove(tex);
    }
	
    /// <summary>
    /// The target is cleared first, so it ends up with exactly these frames in order; a null target
    /// is ignored.
    /// </summary>
    public virtual void CopyToList(List<Texture2D> targetList){
        if(targetList == null)
            return ;
        targetList.Clear();
        foreach(Texture2D tex in mFramesList){
            targetList.Add(tex);
        }
    }

    private List<Texture2D> mFramesList;
}
