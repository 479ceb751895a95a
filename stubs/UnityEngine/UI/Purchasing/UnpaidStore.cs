// Stand-in for Unity IAP (UnityEngine.Purchasing): the billing stand-in's store. It knows the
// products it is asked about, has no prices, and fails every purchase as unpaid unless a test
// approved that purchase.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    internal class UnpaidStore : IStore
    {
        private class Approval
        {
            public string StoreName;
            public string Payload;
        }

        private static readonly Dictionary<string, Queue<Approval>> Approvals = new Dictionary<string, Queue<Approval>>();

        private IStoreCallback _callback;

        internal static void Approve(string productId, string storeName, string payload)
        {
            lock (Approvals)
            {
                Queue<Approval> queue;
                if (!Approvals.TryGetValue(productId, out queue))
                {
                    queue = new Queue<Approval>();
                    Approvals[productId] = queue;
                }
                queue.Enqueue(new Approval { StoreName = storeName, Payload = payload });
            }
        }

        internal static void ClearApprovals()
        {
            lock (Approvals)
            {
                Approvals.Clear();
            }
        }

        private static Approval TakeApproval(string productId)
        {
            lock (Approvals)
            {
                Queue<Approval> queue;
                if (!Approvals.TryGetValue(productId, out queue) || queue.Count == 0)
                {
                    return null;
                }
                return queue.Dequeue();
            }
        }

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
            var approval = TakeApproval(product.id);
            if (approval == null)
            {
                _callback.OnPurchaseFailed(new PurchaseFailureDescription(product.storeSpecificId,
                    PurchaseFailureReason.PurchasingUnavailable, "Billing stand-in: no payment can be made here (unpaid)."));
                return;
            }
            var transactionId = Guid.NewGuid().ToString("N");
            var receipt = MiniJson.JsonEncode(new Dictionary<string, object>
            {
                { "Store", approval.StoreName },
                { "TransactionID", transactionId },
                { "Payload", approval.Payload },
            });
            _callback.OnPurchaseSucceeded(product.storeSpecificId, receipt, transactionId);
        }

        public void FinishTransaction(ProductDefinition product, string transactionId)
        {
        }
    }
}
