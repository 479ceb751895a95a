/*
 * Open takes a present ID and emits a SelectedTicketResult; the return type names the UniRx
 * namespace in full.
 */
using Program.Scripts.Domains.SelectedTicket;

namespace Program.Scripts.Infrastructures.Http.SummonTicket
{
    public interface ISummonTicketHttp
    {
        UniRx.IObservable<SelectedTicketResult> Open(int presentID);
    }
}
