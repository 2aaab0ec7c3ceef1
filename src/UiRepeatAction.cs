/*
 * An empty MonoBehaviour whose Main method is a no-op.
 */
using UnityEngine;

/// <summary>
/// 重复
/// </summary>
[System.Serializable]
public class UiRepeatAction : MonoBehaviour
{
    public UiRepeatAction()
    {
    }
	
    public virtual void Main()
    {
    }
}
