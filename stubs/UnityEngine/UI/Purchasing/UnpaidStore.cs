// Stand-in for Unity IAP (UnityEngine.Purchasing): the billing stand-in's store. It knows the
// products it is asked about, has no prices, and fails every purchase as unpaid.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    internal class UnpaidStore : IStore
    {
        private IStoreCallback _callback;

        public void Initialize(IStoreCallback callback)
        {
            _callback = callback;
        }

        public void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products)
        {
            // No store is reached, so there is no price or title to report.
            var descriptions = new List<ProductDescription>();
            foreach (var product in products)
            {
                descriptions.Add(new ProductDescription(product.storeSpecificId,
                    new ProductMetadata(string.Empty, string.Empty, string.Empty, string.Empty, 0m)));
            }
            _callback.OnProductsRetrieved(descriptions);
        }

        public void Purchase(ProductDefinition product, string developerPayload)
        {
            _callback.OnPurchaseFailed(new PurchaseFailureDescription(product.storeSpecificId,
                PurchaseFailureReason.PurchasingUnavailable, "Billing stand-in: no payment can be made here (unpaid)."));
        }

        public void FinishTransaction(ProductDefinition product, string transactionId)
        {
        }
    }
}
