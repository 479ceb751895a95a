/*
 * Implements IPaymentComponent with a lazily created shared instance. BeginPayment returns the
 * Purchaser's purchase stream for the goods' payment item ID unchanged.
 */
using Program.Scripts.Domains.Shop;
using UniRx;

namespace Program.Scripts.Components.Payment {
    /// <summary>
    /// TORVATRA Android payment. It currently makes the same Purchaser call as the other payment
    /// components.
    /// </summary>
    public class TorvatraAndroidPaymentComponent : IPaymentComponent {
        
        private static TorvatraAndroidPaymentComponent _instance;

        public TorvatraAndroidPaymentComponent() {
        }
        
        /// <summary>
        /// Builds the instance on the first call, with no locking; the public constructor can also
        /// create separate instances.
        /// </summary>
        public static TorvatraAndroidPaymentComponent GetInstance() {
            if (_instance != null) {
                return _instance;
            }
            
            _instance = new TorvatraAndroidPaymentComponent();
            
            return _instance;
        }

        /// <summary>
        /// Reads goods.GoodsContents, so neither goods nor its contents may be null.
        /// </summary>
        public IObservable<Unit> BeginPayment(Goods goods) {
            return Purchaser.GetInstance().BuyProduct(
                goods.GoodsContents.PaymentItemID, 
                string.Empty
            );
        }
    }
}
