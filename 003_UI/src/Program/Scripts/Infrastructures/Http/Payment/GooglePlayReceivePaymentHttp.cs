/*
 * Sends a Google Play purchase to the server. The Product receipt JSON is decoded and checked to
 * come from Google Play. Its Payload is decoded again as JSON holding the purchase data and the
 * signature. The reply's first result is mapped to a domain ReceivePaymentResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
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
    public class GooglePlayReceivePaymentHttp : IReceivePaymentHttp
    {
        const string API_PATH = "/payments/google_play/receive";
        readonly IApiClient _client;

        public GooglePlayReceivePaymentHttp(IApiClient client)
        {
            _client = client;
        }

        public UniRx.IObservable<ReceivePaymentResult> Receive(Product purchasedProduct)
        {
            var receiptMap = (Dictionary<string, object>)MiniJson.JsonDecode(purchasedProduct.receipt);
            // This check runs synchronously inside Receive, so a wrong store throws to the caller
            // before any observable exists; a missing key throws KeyNotFoundException.
            var store = (string)receiptMap["Store"];

            if (store != "GooglePlay")
            {
                throw new InvalidOperationException("Google Playのレシートではありません store = " + store);
            }

            var payload = (string)receiptMap["Payload"];

            var payloadMap = (Dictionary<string, object>)MiniJson.JsonDecode(payload);

            var param = new ReceiveGooglePlayPaymentParameter
            {
                purchaseData = Convert.ToBase64String(Encoding.UTF8.GetBytes((string)payloadMap["json"])),
                signature = (string)payloadMap["signature"]
            };

            var requestProtobufs = new List<IExtensible> { param };

            return _client.Post(API_PATH, requestProtobufs)
                .Select(protobufs => protobufs.Cast<App.Models.ReceivePaymentResult>()
                    .Select(ReceivePaymentResultFactory.Make)
                    .First())
                .First();
        }
    }
}
