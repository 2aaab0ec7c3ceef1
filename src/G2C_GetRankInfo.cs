/// <summary>
/// A message of the game server's; nothing of it is read here.
/// </summary>
[System.Serializable]
public class G2C_GetRankInfo
{
}
