using UnityEngine;

/// <summary>
/// 同步
/// </summary>
[System.Serializable]
public class UiSyncAction : MonoBehaviour
{
    public UiSyncAction()
    {
    }
	
    /// <summary>
    /// Empty hook; the component has no state or behaviour of its own.
    /// </summary>
    public virtual void Main()
    {
		
    }
}
