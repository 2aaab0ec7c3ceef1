/*
 * An empty MonoBehaviour with a Main method that does nothing.
 */
using UnityEngine;

/// <summary>
/// 跳跃
/// </summary>
[System.Serializable]
public class UiJumpAction : MonoBehaviour
{
    public UiJumpAction()
    {
    }
	
    public virtual void Main()
    {
    }
}
