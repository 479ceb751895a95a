/*
 * Fetches the payment items as a GoodsGroup through PaymentItemHttp. Besides the public
 * constructor, Instance lazily builds one shared loader over PaymentItemHttp.Instance.
 */
using Program.Scripts.Domains.Shop;
using Program.Scripts.Infrastructures.Http.Payment;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Payment
{
    public class PaymentItemLoader
    {
        private readonly PaymentItemHttp _http;

        private static PaymentItemLoader _instance;

        public PaymentItemLoader(PaymentItemHttp http)
        {
            _http = http;
        }

        /// <summary>
        /// The first read creates the instance and later reads return the same object; loaders
        /// built with the public constructor are separate from this shared one.
        /// </summary>
        public static PaymentItemLoader Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new PaymentItemLoader(PaymentItemHttp.Instance);

                return _instance;
            }
        }


        public IObservable<GoodsGroup> GetList()
        {
            return _http.GetList();
        }
    }
}
