/*
 * Starts a Google Play purchase in two steps: a server confirmation for the goods' sales item,
 * then a store purchase through Purchaser. The server returns a tracker ID, which goes with the
 * store purchase as its developer payload. A failed confirmation ends the stream with
 * PurchaseFailedException before any store call is made. GetInstance creates one instance lazily
 * and returns that same instance afterwards.
 */
using System;
using Program.Scripts.Domains.Payment.GooglePlay;
using Program.Scripts.Domains.Shop;
using Program.Scripts.Exceptions;
using Program.Scripts.Exceptions.Payment;
using UniRx;

namespace Program.Scripts.Components.Payment
{
    public class GooglePlayPaymentComponent: IPaymentComponent
    {
        private static GooglePlayPaymentComponent _instance;

        public GooglePlayPaymentComponent()
        {
        }

        public static GooglePlayPaymentComponent GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = new GooglePlayPaymentComponent();
            return _instance;
        }

        public IObservable<Unit> BeginPayment(Goods goods)
        {
            // Defer runs the confirmation anew for each subscription, so nothing is sent until the
            // caller subscribes.
            return Observable.Defer(
                    () =>
                    {
                        return ConfirmGooglePlayPaymentRepository
                            .GetInstance()
                            .Confirm(goods.SalesItemID);
                    })
                .SelectMany(result =>
                {
                    if (result.IsSuccess == false)
                    {
                        var message = "決済トラッカーの発行に失敗しました。商品が購入可能でない可能性があります。";
                        return Observable.Throw<Unit>(new PurchaseFailedException(message));
                    }
                    // The confirmation is keyed by SalesItemID, while the store purchase uses
                    // PaymentItemID, the ID that Purchaser registers with the store.
                    var productId = goods.GoodsContents.PaymentItemID;
                    return Purchaser
                        .GetInstance()
                        .BuyProduct(productId , result.TrackerID);
                });
        }
    }
}
