// Stands in for the Unity IAP types the store module hands back (UnityEngine.Purchasing): a
// product's metadata, a purchase's event and the reason a purchase fails here.
namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public ProductMetadata(string localizedPriceString)
        {
            this.localizedPriceString = localizedPriceString;
        }

        public string localizedPriceString { get; private set; }
    }

    public class PurchaseEventArgs
    {
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
    }
}
