// Stand-in for Unity IAP (UnityEngine.Purchasing): the product list and modules that
// UnityPurchasing.Initialize starts from.
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        private readonly List<ProductDefinition> _products = new List<ProductDefinition>();
        private readonly StoreBinder _binder = new StoreBinder();

        private ConfigurationBuilder()
        {
        }

        /// <summary>
        /// Configures every module, as Unity IAP does; the stores they register are kept by name
        /// but not used for payment (see UnityPurchasing).
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            var builder = new ConfigurationBuilder();
            first.Configure(builder._binder);
            foreach (var module in rest)
            {
                module.Configure(builder._binder);
            }
            return builder;
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // A product added twice keeps its first definition.
            if (!_products.Exists(p => p.id == id))
            {
                _products.Add(new ProductDefinition(id, id, type));
            }
            return this;
        }

        internal List<ProductDefinition> Products
        {
            get { return _products; }
        }

        internal IDictionary<string, IStore> RegisteredStores
        {
            get { return _binder.Stores; }
        }

        private class StoreBinder : IPurchasingBinder
        {
            public readonly Dictionary<string, IStore> Stores = new Dictionary<string, IStore>();

            public void RegisterStore(string name, IStore store)
            {
                Stores[name] = store;
            }
        }
    }
}
