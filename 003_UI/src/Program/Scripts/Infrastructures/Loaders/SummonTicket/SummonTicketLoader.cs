/*
 * Opens a summon ticket by forwarding the present ID to the ISummonTicketHttp passed in. The
 * result reuses the SelectedTicketResult type from the selected ticket domain.
 */
using Program.Scripts.Domains.SelectedTicket;
using Program.Scripts.Infrastructures.Http.SummonTicket;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.SummonTicket
{
    public class SummonTicketLoader
    {
        private readonly ISummonTicketHttp _http;

        public SummonTicketLoader(ISummonTicketHttp http)
        {
            _http = http;
        }

        public IObservable<SelectedTicketResult> Open(int presentID)
        {
            return _http.Open(presentID);
        }
    }
}
