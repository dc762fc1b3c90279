/// <summary>
/// Answers a purchase asked of the billing plug-in.
/// </summary>
public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string id);

    void PurchaseFailed(string id);
}
