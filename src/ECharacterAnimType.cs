/// <summary>
/// Lists character animation types; only Drive is defined here.
/// </summary>
[System.Serializable]
public enum ECharacterAnimType
{
    Drive,
}
