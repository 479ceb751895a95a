/*
 * Implements IPaymentComponent by handing the goods' payment item ID to the shared Purchaser, the
 * same call the other payment components make.
 */
using Program.Scripts.Domains.Shop;
using UniRx;

namespace Program.Scripts.Components.Payment {
    public class EditorPaymentComponent : IPaymentComponent {
        
        private static EditorPaymentComponent _instance;

        public EditorPaymentComponent() {
        }
        
        /// <summary>
        /// Built on the first call and cached after that; the public constructor can still create
        /// other instances.
        /// </summary>
        public static EditorPaymentComponent GetInstance() {
            if (_instance != null) {
                return _instance;
            }
            
            _instance = new EditorPaymentComponent();
            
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
