/*
 * Contract for confirming a Google Play payment by its raw sales item ID.
 */
using Program.Scripts.Domains.Payment.GooglePlay;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Payment.GooglePlay
{
    public interface IConfirmGooglePlayPaymentHttp
    {
        IObservable<ConfirmGooglePlayPaymentResult> Confirm(int rawSalesItemID);
    }
}
