/*
 * An empty MonoBehaviour; Main does nothing.
 */
using UnityEngine;

/// <summary>
/// 缩放
/// </summary>
[System.Serializable]
public class UiScaleAction : MonoBehaviour
{
    public UiScaleAction()
    {
    }
	
    public virtual void Main()
    {
    }
}
