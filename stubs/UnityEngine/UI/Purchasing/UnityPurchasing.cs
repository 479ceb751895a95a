// Stand-in for Unity IAP (UnityEngine.Purchasing): the entry point. Billing here is a stand-in:
// every purchase goes to UnpaidStore and fails unpaid. Stores that the game's own modules register
// are not used for payment, so no class of the program can make a purchase succeed.
namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        /// <summary>
        /// Reports the products the builder defines to the listener (OnInitialized), or
        /// OnInitializeFailed when it defines none.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new PurchasingController(listener, new UnpaidStore());
            controller.Initialize(builder.Products);
        }
    }
}
