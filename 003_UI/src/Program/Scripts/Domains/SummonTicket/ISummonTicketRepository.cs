/*
 * Opens a ticket by present ID and emits a SelectedTicketResult observable.
 */
using UniRx;
using Program.Scripts.Domains.SelectedTicket;

namespace Program.Scripts.Domains.SummonTicket
{
    public interface ISummonTicketRepository
    {
        IObservable<SelectedTicketResult> Open(int presentID);
    }
}
