/*
 * Google Play confirmation contract: Confirm takes a raw sales item ID and emits a
 * ConfirmGooglePlayPaymentResult.
 */
using System;
using Program.Scripts.Domains.Payment.GooglePlay;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Payment.GooglePlay
{
    public interface IConfirmGooglePlayPaymentHttp
    {
        IObservable<ConfirmGooglePlayPaymentResult> Confirm(int rawSalesItemID);
    }
}
