/*
 * Sends an App Store purchase receipt to the server and maps the reply to a domain
 * ReceivePaymentResult. The Product's receipt JSON is decoded and checked to come from the App
 * Store. Its Payload is then posted together with the transaction ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Payment;
using Program.Scripts.Infrastructures.Factories.Payment;
using UniRx;
using UnityEngine.Purchasing;
using ProtoBuf;
using ReceivePaymentResult = Program.Scripts.Domains.Payment.ReceivePaymentResult;

namespace Program.Scripts.Infrastructures.Http.Payment
{
    public class AppStoreReceivePaymentHttp : IReceivePaymentHttp
    {
        const string API_PATH = "/payments/app_store/receive";
        readonly IApiClient _client;

        public AppStoreReceivePaymentHttp(IApiClient client)
        {
            _client = client;
        }

        public UniRx.IObservable<ReceivePaymentResult> Receive(Product purchasedProduct)
        {
            // This runs when Receive is called, not on subscription. A receipt from another store
            // therefore throws InvalidOperationException straight to the caller, and a missing
            // Store or Payload key throws KeyNotFoundException.
            var receiptMap = (Dictionary<string, object>)MiniJson.JsonDecode(purchasedProduct.receipt);
            var store = (string)receiptMap["Store"];

            if (store != "AppleAppStore")
            {
                throw new InvalidOperationException("Apple App Storeのレシートではありません store = " + store);
            }

            var param = new ReceiveAppStorePaymentParameter
            {
                receiptData = (string)receiptMap["Payload"],
                transactionID = purchasedProduct.transactionID
            };

            var requestProtobufs = new List<IExtensible> { param };

            // The inner First takes one converted result from the reply list; the outer First ends
            // the observable after one response.
            return _client.Post(API_PATH, requestProtobufs)
                .Select(protobufs => protobufs.Cast<App.Models.ReceivePaymentResult>()
                    .Select(ReceivePaymentResultFactory.Make)
                    .First())
                .First();
        }
    }
}
