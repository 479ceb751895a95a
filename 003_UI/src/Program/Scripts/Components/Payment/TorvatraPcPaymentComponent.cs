/*
 * Implements IPaymentComponent with one lazily created shared instance, whose BeginPayment returns
 * the Purchaser's purchase stream unchanged.
 */
using Program.Scripts.Domains.Shop;
using UniRx;

namespace Program.Scripts.Components.Payment {
    /// <summary>
    /// TORVATRA PC payment. It buys through Purchaser using the goods' payment item ID.
    /// </summary>
    public class TorvatraPcPaymentComponent : IPaymentComponent {
        
        private static TorvatraPcPaymentComponent _instance;

        public TorvatraPcPaymentComponent() {
        }
        
        /// <summary>
        /// The first call creates and stores the instance; later calls return it.
        /// </summary>
        public static TorvatraPcPaymentComponent GetInstance() {
            if (_instance != null) {
                return _instance;
            }
            
            _instance = new TorvatraPcPaymentComponent();
            
            return _instance;
        }

        public IObservable<Unit> BeginPayment(Goods goods) {
            // Goods and its GoodsContents are dereferenced here, so neither may be null.
            return Purchaser.GetInstance().BuyProduct(
                goods.GoodsContents.PaymentItemID, 
                string.Empty
            );
        }
    }
}
