/*
 * Reports a PC purchase by its transaction ID and converts the first returned result into a domain
 * ReceivePaymentResult; it matches the Android client except for the path.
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
    public class TorvatraPcReceivePaymentHttp : IReceivePaymentHttp
    {
        const string API_PATH = "/payments/pc/receive";
        readonly IApiClient _client;

        public TorvatraPcReceivePaymentHttp(IApiClient client)
        {
            _client = client;
        }

        public IObservable<ReceivePaymentResult> Receive(Product purchasedProduct)
        {
            // The receipt is ignored; transactionID is copied into paymentID and posted as the
            // only protobuf.
            var param = new ReceiveTorvatraGamesPaymentParameter
            {
                paymentID = purchasedProduct.transactionID
            };

            var requestProtobufs = new List<IExtensible> { param };

            // An empty reply makes the inner First fail, and any element that is not an
            // App.Models.ReceivePaymentResult makes Cast throw InvalidCastException.
            return _client.Post(API_PATH, requestProtobufs)
                .Select(protobufs => protobufs
                    .Cast<App.Models.ReceivePaymentResult>()
                    .Select(ReceivePaymentResultFactory.Make)
                    .First())
                .First();
        }
    }
}
