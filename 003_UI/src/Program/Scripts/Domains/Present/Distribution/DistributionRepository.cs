/*
 * Receives pending present distributions by forwarding to the distribution HTTP client. The stream
 * carries only completion, and PresentCommand clears its present cache after it emits.
 */
using Program.Scripts.Infrastructures.Http.Present;
using UniRx;

namespace Program.Scripts.Domains.Present.Distribution
{
    public class DistributionRepository : IDistributionRepository
    {
        private readonly IDistributionHttp _http;

        public DistributionRepository(IDistributionHttp http)
        {
            _http = http;
        }

        public IObservable<Unit> ReceiveDistributions()
        {
            return _http.ReceiveDistributions();
        }
    }
}
