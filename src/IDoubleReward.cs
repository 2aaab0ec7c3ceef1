/// <summary>
/// Receives the outcome of a double-reward purchase as a flag.
/// </summary>
public interface IDoubleReward
{
    void OnPurchaseDoubleReward(bool isFinished);
}
