/*
 * Sends the two present-receiving requests to the server and keeps the local present cache in step
 * with them. Receive sends the chosen presents through the present repository, then updates the
 * context's present and received-history cache with the IDs the server reports.
 * ReceiveDistributions receives pending distributions through the distribution repository, then
 * clears the present cache. The cache changes sit in Do, so they run only for values that reach a
 * subscriber of the returned stream, and they are skipped when the request errors.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.MyData.Present;
using Program.Scripts.Domains.Present;
using Program.Scripts.Domains.Present.Distribution;
using Program.Scripts.Infrastructures.Http.Present;
using UniRx;

namespace Program.Scripts.Domains.Commands.Present
{
    public class PresentCommand : IPresentCommand
    {
        private static PresentCommand _instance;
        private IPresentRepository _repository;
        private IPresentContext _context;
        private IDistributionRepository _distriutionRepository;

        public PresentCommand(IPresentRepository repository, IPresentContext context, IDistributionRepository distriutionRepository)
        {
            _distriutionRepository = distriutionRepository;
            _repository = repository;
            _context = context;
        }

        /// <summary>
        /// Built on first access with repositories backed by the global API client and the shared
        /// context; the public constructor lets other dependencies be supplied instead.
        /// </summary>
        public static PresentCommand Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PresentCommand(new PresentRepository(ApiClient.GetInstance()), Context.Instance, new DistributionRepository(new DistributionHttp(ApiClient.GetInstance())));
                }
                return _instance;
            }
        }

        public IObservable<ReceivePresentResult> Receive(IPresent[] presents)
        {
            return _repository.Receive(presents)
              .Do(receivedPresentResult =>
              {
                  _context.UpdatePresentAndReceivedHistoryCache(receivedPresentResult.ReceivedIDs);
              });
        }

        public IObservable<Unit> ReceiveDistributions()
        {
            return _distriutionRepository.ReceiveDistributions()
                .Do(receivedPresentResult =>
                {
                    _context.ClearPresentCache();
                });
        }
    }
}
