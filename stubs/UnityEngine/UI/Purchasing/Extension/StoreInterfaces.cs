// Stand-in for Unity IAP (UnityEngine.Purchasing.Extension): the store interface that a purchasing
// module registers, and the callback a store reports to.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UnityEngine.Purchasing.Extension
{
    public interface IStore
    {
        void Initialize(IStoreCallback callback);

        void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products);

        void Purchase(ProductDefinition product, string developerPayload);

        void FinishTransaction(ProductDefinition product, string transactionId);
    }

    public interface IStoreCallback
    {
        void OnSetupFailed(InitializationFailureReason reason);

        void OnProductsRetrieved(List<ProductDescription> products);

        void OnPurchaseSucceeded(string storeSpecificId, string receipt, string transactionIdentifier);

        void OnPurchaseFailed(PurchaseFailureDescription desc);
    }

    public class ProductDescription
    {
        public ProductDescription(string id, ProductMetadata metadata)
        {
            storeSpecificId = id;
            this.metadata = metadata;
        }

        public string storeSpecificId { get; private set; }
        public ProductMetadata metadata { get; private set; }
    }

    public class PurchaseFailureDescription
    {
        public PurchaseFailureDescription(string productId, PurchaseFailureReason reason, string message)
        {
            this.productId = productId;
            this.reason = reason;
            this.message = message;
        }

        public string productId { get; private set; }
        public PurchaseFailureReason reason { get; private set; }
        public string message { get; private set; }
    }
}
