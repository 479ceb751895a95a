// Stand-in for Unity IAP (UnityEngine.Purchasing): the one way to make the billing stand-in accept
// a purchase. For tests only; nothing in the program calls it.
namespace UnityEngine.Purchasing
{
    public static class PurchasingTestHooks
    {
        /// <summary>
        /// FOR TESTS ONLY. The next purchase of the product succeeds once, with a unified receipt
        /// naming the store (e.g. "GooglePlay", "AppleAppStore") and holding the payload.
        /// </summary>
        public static void ApproveNextPurchaseForTest(string productId, string storeName, string payload)
        {
            UnpaidStore.Approve(productId, storeName, payload);
        }

        /// <summary>
        /// FOR TESTS ONLY. Drops approvals not used yet.
        /// </summary>
        public static void ClearApprovalsForTest()
        {
            UnpaidStore.ClearApprovals();
        }
    }
}
