/*
 * Forwards selected ticket calls to the ISelectedTicketHttp passed in. The choices can be fetched
 * by a present ID or by an item ID, and DetermineSelectedTicket sends the chosen content.
 */
using Program.Scripts.Domains.SelectedTicket;
using Program.Scripts.Infrastructures.Http.SelectedTicket;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.SelectedTicket
{
    public class SelectedTicketLoader
    {
        private readonly ISelectedTicketHttp _selectedTicketHttp;

        public SelectedTicketLoader(ISelectedTicketHttp http)
        {
            _selectedTicketHttp = http;
        }

        public IObservable<SelectedTickets> GetSelectedTickets(int presentID)
        {
            return _selectedTicketHttp.GetSelectedTickets(presentID);
        }

        public IObservable<SelectedTickets> GetSelectedTicketsByItemID(int itemID)
        {
            return _selectedTicketHttp.GetSelectedTicketsByItemID(itemID);
        }

        /// <summary>
        /// The choice is sent as the present ID, the chosen contentID and its GoodsType, all
        /// forwarded unchanged.
        /// </summary>
        public IObservable<SelectedTicketResult> DetermineSelectedTicket(int presentID, int contentID, GoodsType type)
        {
            return _selectedTicketHttp.DetermineSelectedTicket(presentID, contentID, type);
        }
    }
}
