/*
 * Receive takes a Unity IAP purchased Product and emits a ReceivePaymentResult through a UniRx
 * observable.
 */
using System;
using Program.Scripts.Domains.Payment;
using UniRx;
using UnityEngine.Purchasing;

namespace Program.Scripts.Infrastructures.Http.Payment
{
    public interface IReceivePaymentHttp
    {
        IObservable<ReceivePaymentResult> Receive(Product purchasedProduct);
    }
}
