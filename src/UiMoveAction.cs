/*
 * An empty MonoBehaviour; its Main method has no body.
 */
using UnityEngine;

/// <summary>
/// 移动
/// </summary>
[System.Serializable]
public class UiMoveAction : MonoBehaviour
{
    public UiMoveAction()
    {
    }
	
    public virtual void Main()
    {
		
    }
}
