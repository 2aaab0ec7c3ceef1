/// <summary>
/// Receives the IMSI that PlayerRankerManager.SetIMSI passes to each listener.
/// </summary>
public interface IRanker
{
    void GetIMSI(string imsi);
}
