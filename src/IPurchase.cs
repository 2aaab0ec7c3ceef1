/// <summary>
/// Receives a purchase's success with its product id, or its failure.
/// </summary>
public interface IPurchase
{
    void onPurchaseSuccessed(int productId);
    void onPurchaseFailed();
}
