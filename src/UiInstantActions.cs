/*
 * An empty MonoBehaviour whose only method, Main, does nothing.
 */
using UnityEngine;

/// <summary>
/// 瞬时事件
/// </summary>
[System.Serializable]
public class UiInstantActions : MonoBehaviour
{
    public UiInstantActions()
    {
    }
	
    public virtual void Main()
    {
    }
} 
