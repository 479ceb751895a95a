/*
 * Fetches SelectedTickets by present ID or by item ID, and determines a choice from a present ID,
 * a content ID and a GoodsType.
 */
using UniRx;
using Program.Scripts.Domains.SelectedTicket;
using UI.Scripts.UIEnum;

namespace Program.Scripts.Domains.SelectedTicket
{
    public interface ISelectedTicketRepository
    {
        IObservable<SelectedTickets> GetSelectedTickets(int presentID);
        IObservable<SelectedTickets> GetSelectedTicketsByItemID(int itemID);
        IObservable<SelectedTicketResult> DetermineSelectedTicket(int presentID, int contentID, GoodsType type);
    }
}
