/*
 * Lazily creates one shared repository over an HTTP-backed summon ticket loader that uses the
 * shared API client. Open passes a present ID to the loader and returns the observable
 * selected-ticket result the loader produces.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.SelectedTicket;
using Program.Scripts.Infrastructures.Http.SummonTicket;
using Program.Scripts.Infrastructures.Loaders.SummonTicket;
using UniRx;

namespace Program.Scripts.Domains.SummonTicket
{
    public class SummonTicketRepository : ISummonTicketRepository
    {
        static SummonTicketRepository _instance;
        readonly SummonTicketLoader _loader;

        SummonTicketRepository(SummonTicketLoader loader)
        {
            _loader = loader;
        }

        public static SummonTicketRepository GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            _instance = new SummonTicketRepository(new SummonTicketLoader(new SummonTicketHttp(ApiClient.GetInstance())));
            return _instance;
        }


        public IObservable<SelectedTicketResult> Open(int presentID)
        {
            return _loader.Open(presentID);
        }
    }
}
