// Stand-in for Unity IAP (UnityEngine.Purchasing): the controller handed to the game's listener.
// It links the listener to the store: products on initialize, purchases, pending transactions.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    internal class PurchasingController : IStoreController, IExtensionProvider, IStoreCallback
    {
        private readonly IStoreListener _listener;
        private readonly IStore _store;
        private readonly List<Product> _products = new List<Product>();
        private readonly ProductCollection _collection;
        private List<ProductDefinition> _definitions;
        private bool _initialized;
        private bool _purchaseInProgress;

        public PurchasingController(IStoreListener listener, IStore store)
        {
            _listener = listener;
            _store = store;
            _collection = new ProductCollection(_products);
        }

        public ProductCollection products
        {
            get { return _collection; }
        }

        public void Initialize(List<ProductDefinition> definitions)
        {
            _definitions = new List<ProductDefinition>(definitions);
            _store.Initialize(this);
            _store.RetrieveProducts(new ReadOnlyCollection<ProductDefinition>(_definitions));
        }

        public void OnProductsRetrieved(List<ProductDescription> descriptions)
        {
            foreach (var description in descriptions)
            {
                var definition = _definitions.Find(d => d.storeSpecificId == description.storeSpecificId);
                if (definition == null || _collection.WithID(definition.id) != null)
                {
                    continue;
                }
                _products.Add(new Product(definition, description.metadata));
            }
            if (_initialized)
            {
                return;
            }
            _initialized = true;
            if (_products.Count == 0)
            {
                _listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            _listener.OnInitialized(this, this);
        }

        public void OnSetupFailed(InitializationFailureReason reason)
        {
            _listener.OnInitializeFailed(reason);
        }

        public void InitiatePurchase(Product product, string payload)
        {
            // A null product returns here silently, where Unity IAP logs an error before
            // returning.
            if (product == null)
            {
                return;
            }
            if (!product.availableToPurchase)
            {
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (_purchaseInProgress)
            {
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending);
                return;
            }
            _purchaseInProgress = true;
            _store.Purchase(product.definition, payload);
        }

        public void OnPurchaseSucceeded(string storeSpecificId, string receipt, string transactionIdentifier)
        {
            _purchaseInProgress = false;
            var product = _collection.WithStoreSpecificID(storeSpecificId);
            if (product == null)
            {
                return;
            }
            // The store's receipt is kept exactly as the store gave it, while Unity IAP wraps it
            // in the unified JSON receipt that the property's summary describes.
            product.receipt = receipt;
            product.transactionID = transactionIdentifier;
            // Pending keeps the transaction open until the game confirms it.
            if (_listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete)
            {
                _store.FinishTransaction(product.definition, transactionIdentifier);
            }
        }

        public void OnPurchaseFailed(PurchaseFailureDescription desc)
        {
            _purchaseInProgress = false;
            var product = _collection.WithStoreSpecificID(desc.productId);
            if (product == null)
            {
                Debug.LogError("[Purchasing] Failed purchase of an unknown product: " + desc.productId);
                return;
            }
            _listener.OnPurchaseFailed(product, desc.reason);
        }

        public void ConfirmPendingPurchase(Product product)
        {
            if (product == null || !product.hasReceipt)
            {
                return;
            }
            _store.FinishTransaction(product.definition, product.transactionID);
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            if (typeof(T) == typeof(IAppleExtensions))
            {
                return (T)(object)new AppleExtensions();
            }
            throw new ArgumentException("No store extension " + typeof(T).Name + " in the billing stand-in.");
        }

        /// <summary>
        /// The billing stand-in's store holds no earlier purchases, so a restore ends with none.
        /// </summary>
        private class AppleExtensions : IAppleExtensions
        {
            public void RestoreTransactions(Action<bool> callback)
            {
                if (callback != null)
                {
                    // The callback gets true at once and no earlier purchase goes through
                    // ProcessPurchase, unlike an App Store restore, which replays each restored
                    // purchase first.
                    callback(true);
                }
            }
        }
    }
}
