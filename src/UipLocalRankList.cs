/*
 * Declares a MonoBehaviour component whose Main method has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class UipLocalRankList : MonoBehaviour {
	
	public new void Main()
	{
	}
}
