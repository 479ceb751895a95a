/*
 * Forwards a Google Play payment confirmation for a sales item, given as a raw int ID, to the
 * IConfirmGooglePlayPaymentHttp passed in, and returns its result observable.
 */
using Program.Scripts.Domains.Payment.GooglePlay;
using Program.Scripts.Infrastructures.Http.Payment.GooglePlay;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Payment.GooglePlay
{
    public class ConfirmGooglePlayPaymentLoader
    {
        private readonly IConfirmGooglePlayPaymentHttp _http;

        public ConfirmGooglePlayPaymentLoader(IConfirmGooglePlayPaymentHttp http)
        {
            _http = http;
        }

        public IObservable<ConfirmGooglePlayPaymentResult> Confirm(
            int rawSalesItemID
        )
        {
            return _http.Confirm(rawSalesItemID);
        }
    }
}
