/*
 * Reports an Android purchase to the server by its transaction ID and maps the first returned
 * result to a domain ReceivePaymentResult.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Payment;
using Program.Scripts.Infrastructures.Factories.Payment;
using ProtoBuf;
using UniRx;
using UnityEngine.Purchasing;
using ReceivePaymentResult = Program.Scripts.Domains.Payment.ReceivePaymentResult;

namespace Program.Scripts.Infrastructures.Http.Payment
{
    public class TorvatraAndroidReceivePaymentHttp : IReceivePaymentHttp
    {
        const string API_PATH = "/payments/android/receive";
        readonly IApiClient _client;

        public TorvatraAndroidReceivePaymentHttp(IApiClient client)
        {
            _client = client;
        }

        public IObservable<ReceivePaymentResult> Receive(Product purchasedProduct)
        {
            // Only the transaction ID is sent, as paymentID. The receipt is never read, so no
            // store check happens here, unlike in the App Store and Google Play clients.
            var param = new ReceiveTorvatraGamesPaymentParameter
            {
                paymentID = purchasedProduct.transactionID
            };

            var requestProtobufs = new List<IExtensible> { param };

            // Fails if the reply holds no result, since the inner First needs at least one
            // element; the outer First ends after one response.
            return _client.Post(API_PATH, requestProtobufs)
                .Select(protobufs => protobufs
                    .Cast<App.Models.ReceivePaymentResult>()
                    .Select(ReceivePaymentResultFactory.Make)
                    .First())
                .First();
        }
    }
}
