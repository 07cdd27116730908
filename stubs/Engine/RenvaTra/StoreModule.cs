// Stands in for the store module library's StoreModule (RenvaTra.Modules.StoreModules): billing
// that can't be had here. It knows no prices and every purchase fails, unpaid.
using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace RenvaTra.Modules.StoreModules
{
    public abstract class StoreModule : MonoBehaviour
    {
        protected abstract string GetGooglePlayKey();

        /// <summary>
        /// The price is always "": no store answers.
        /// </summary>
        public ProductMetadata GetMetadata(string assetName)
        {
            return new ProductMetadata("");
        }

        /// <summary>
        /// The item asset of that name in Resources, or null.
        /// </summary>
        public PurchasableItem GetPurchasableItemByAssetName(string assetName)
        {
            return Resources.Load<PurchasableItem>(assetName);
        }

        /// <summary>
        /// Always calls onFailure with PurchasingUnavailable.
        /// </summary>
        public void BuyProductID(string productId, Action<PurchaseEventArgs> onSuccess, Action<PurchaseFailureReason> onFailure)
        {
            onFailure(PurchaseFailureReason.PurchasingUnavailable);
        }
    }
}
