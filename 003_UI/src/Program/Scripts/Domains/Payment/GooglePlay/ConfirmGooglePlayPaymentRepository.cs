/*
 * Confirms a Google Play purchase by raw sales item ID, passing the call to a loader that wraps
 * the Google Play confirmation HTTP client. GetInstance lazily builds one shared repository on the
 * global API client, and the public constructor accepts any loader.
 */
using Program.Scripts.Infrastructures.Http.Payment.GooglePlay;
using Program.Scripts.Infrastructures.Loaders.Payment.GooglePlay;
using UniRx;

namespace Program.Scripts.Domains.Payment.GooglePlay
{
    public class ConfirmGooglePlayPaymentRepository
    {
        private static ConfirmGooglePlayPaymentRepository _instance;

        private readonly ConfirmGooglePlayPaymentLoader _loader;

        public ConfirmGooglePlayPaymentRepository(ConfirmGooglePlayPaymentLoader loader)
        {
            _loader = loader;
        }

        public static ConfirmGooglePlayPaymentRepository GetInstance()
        {
            if (_instance != null) return _instance;
            var http = new ConfirmGooglePlayPaymentHttp(Components.Communication.ApiClient.GetInstance());
            _instance = new ConfirmGooglePlayPaymentRepository(new ConfirmGooglePlayPaymentLoader(http));
            return _instance;
        }

        /// <summary>
        /// The result reports success and a tracker ID; this method adds no checks of its own.
        /// </summary>
        public IObservable<ConfirmGooglePlayPaymentResult> Confirm(int rawSalesItemID)
        {
            return _loader.Confirm(rawSalesItemID);
        }
    }
}
