/*
 * Reports a purchase to the fake receive endpoint using only the product definition ID, with no
 * receipt and no request body, and maps the first returned result to a domain
 * ReceivePaymentResult.
 */
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Payment;
using Program.Scripts.Infrastructures.Factories.Payment;
using UniRx;
using UnityEngine.Purchasing;
using ReceivePaymentResult = App.Models.ReceivePaymentResult;

namespace Program.Scripts.Infrastructures.Http.Payment
{
    public class FakeReceivePaymentHttp : IReceivePaymentHttp
    {
        const string API_PATH_FORMAT = "/payments/fake/receive/{0}";

        readonly IApiClient _client;

        public FakeReceivePaymentHttp(IApiClient client)
        {
            _client = client;
        }

        public UniRx.IObservable<Domains.Payment.ReceivePaymentResult> Receive(Product purchasedProduct)
        {
            var productID = purchasedProduct.definition.id;

            // string.Format does no escaping, so the ID goes into the path as-is; ID "abc" posts
            // to "/payments/fake/receive/abc".
            return _client.Post(string.Format(API_PATH_FORMAT, productID))
                .Select(protobufs => protobufs.Cast<ReceivePaymentResult>()
                    .Select(ReceivePaymentResultFactory.Make)
                    .First())
                .First();
        }
    }
}
