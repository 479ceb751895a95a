/*
 * Starts a purchase by asking the shared Purchaser to buy the goods' payment item ID. GetInstance
 * offers one lazily created instance.
 */
using Program.Scripts.Domains.Shop;
using UniRx;

namespace Program.Scripts.Components.Payment {
    public class AppStorePaymentComponent : IPaymentComponent {
        
        private static AppStorePaymentComponent _instance;

        /// <summary>
        /// The constructor is public, so callers can also create instances apart from the one
        /// GetInstance caches.
        /// </summary>
        public AppStorePaymentComponent() {
        }
        
        public static AppStorePaymentComponent GetInstance() {
            if (_instance != null) {
                return _instance;
            }
            
            _instance = new AppStorePaymentComponent();
            
            return _instance;
        }

        public IObservable<Unit> BeginPayment(Goods goods) {
            return Purchaser.GetInstance().BuyProduct(
                goods.GoodsContents.PaymentItemID, 
                string.Empty
            );
        }
    }
}
