// Stand-in for Unity IAP (UnityEngine.Purchasing): the module of the platform stores (Google Play,
// App Store). No platform store can be reached here, so it registers none; UnityPurchasing pays
// through the billing stand-in's own store, which answers unpaid.
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public enum FakeStoreUIMode
    {
        Default,
        StandardUser,
        DeveloperUser
    }

    public class StandardPurchasingModule : AbstractPurchasingModule
    {
        private static StandardPurchasingModule _instance;

        private StandardPurchasingModule()
        {
        }

        public FakeStoreUIMode useFakeStoreUIMode { get; set; }

        public static StandardPurchasingModule Instance()
        {
            if (_instance == null)
            {
                _instance = new StandardPurchasingModule();
            }
            return _instance;
        }

        public override void Configure()
        {
        }
    }
}
