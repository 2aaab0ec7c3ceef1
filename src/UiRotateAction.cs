/*
 * An empty MonoBehaviour whose Main method does nothing.
 */
using UnityEngine;

/// <summary>
/// 旋转
/// </summary>
[System.Serializable]
public class UiRotateAction : MonoBehaviour
{
    public UiRotateAction()
    {
    }
	
    public virtual void Main()
    {
    }
}
