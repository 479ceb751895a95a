/*
 * Supplies the purchasable goods as a GoodsGroup observable by forwarding to PaymentItemLoader.
 * The Instance property lazily builds one shared repository on the loader's own shared instance,
 * and the public constructor accepts any loader.
 */
using Program.Scripts.Infrastructures.Loaders.Payment;
using Program.Scripts.Domains.Shop;
using UniRx;

namespace Program.Scripts.Domains.Payment
{
    public class PaymentItemRepository
    {
        private static PaymentItemRepository _instance;
        private readonly PaymentItemLoader _loader;

        public PaymentItemRepository(PaymentItemLoader loader)
        {
            _loader = loader;
        }

        public static PaymentItemRepository Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new PaymentItemRepository(PaymentItemLoader.Instance);
                return _instance;
            }
        }

        /// <summary>
        /// Adds no caching, so each call goes to the loader.
        /// </summary>
        public IObservable<GoodsGroup> GetList()
        {
            return _loader.GetList();
        }
    }
}
