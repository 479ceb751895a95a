/*
 * Hands a purchased Unity IAP Product to the IReceivePaymentHttp passed in and returns its
 * ReceivePaymentResult observable, without reading or changing the product here.
 */
using Program.Scripts.Domains.Payment;
using Program.Scripts.Infrastructures.Http.Payment;
using UniRx;
using UnityEngine.Purchasing;

namespace Program.Scripts.Infrastructures.Loaders.Payment
{
    public class ReceivePaymentLoader
    {
        private readonly IReceivePaymentHttp _http;

        public ReceivePaymentLoader(IReceivePaymentHttp http)
        {
            _http = http;
        }

        public IObservable<ReceivePaymentResult> Receive(Product purchasedProduct)
        {
            return _http.Receive(purchasedProduct);
        }
    }
}
