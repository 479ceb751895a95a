/*
 * Asks the server to confirm a Google Play payment for one sales item and returns the converted
 * result. The raw ID is wrapped in a ConfirmGooglePlayPaymentParameter and posted. The first
 * ConfirmGooglePlayPaymentResult in the reply is then mapped by
 * ConfirmGooglePlayPaymentResultFactory.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Payment.GooglePlay;
using Program.Scripts.Infrastructures.Factories.Payment.GooglePlay;
using ProtoBuf;
using UniRx;
using ConfirmGooglePlayPaymentResult = Program.Scripts.Domains.Payment.GooglePlay.ConfirmGooglePlayPaymentResult;

namespace Program.Scripts.Infrastructures.Http.Payment.GooglePlay
{
    public class ConfirmGooglePlayPaymentHttp : IConfirmGooglePlayPaymentHttp
    {
        const string API_PATH = "/payments/google_play/confirm";
        readonly IApiClient _client;

        public ConfirmGooglePlayPaymentHttp(IApiClient client)
        {
            _client = client;
        }

        public UniRx.IObservable<ConfirmGooglePlayPaymentResult> Confirm(int rawSalesItemID)
        {
            var param = new ConfirmGooglePlayPaymentParameter()
            {
                salesItemID = rawSalesItemID
            };

            var protobufs = new List<IExtensible> { param };

            // The inner First takes one result from the reply list and fails if the list is empty;
            // the outer First ends the observable after the first response.
            return _client.Post(API_PATH, protobufs)
                .Select(protobuf =>
                    protobuf.Cast<App.Models.ConfirmGooglePlayPaymentResult>()
                        .Select(ConfirmGooglePlayPaymentResultFactory.Make)
                        .First()
                )
                .First();
        }
    }
}
