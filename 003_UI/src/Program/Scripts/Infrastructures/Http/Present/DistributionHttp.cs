/*
 * Posts to the distributions receive endpoint with no body and reports only that a response
 * arrived.
 */
using Program.Scripts.Components.Communication;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Present
{
    public class DistributionHttp : IDistributionHttp
    {
        const string RECEIVE_DISTRIBUTION = "/distributions/receive";

        readonly IApiClient _client;

        public DistributionHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<Unit> ReceiveDistributions()
        {
            // The response content is discarded: AsUnitObservable turns it into Unit, and First
            // ends after one.
            return _client.Post(RECEIVE_DISTRIBUTION)
                .AsUnitObservable()
                .First();
        }
    }
}
