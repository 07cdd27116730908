/// <summary>
/// The store products; each name is the asset name of its PurchasableItem.
/// </summary>
public static class IAPDefinitions
{
    public enum IAP
    {
        NoAds,
    }
}
