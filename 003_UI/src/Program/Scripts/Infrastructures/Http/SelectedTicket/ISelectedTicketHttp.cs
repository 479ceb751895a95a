/*
 * Selected ticket contract: tickets are looked up by present ID or by item ID, and
 * DetermineSelectedTicket takes a present ID, content ID and GoodsType and emits a
 * SelectedTicketResult.
 */
using System;
using Program.Scripts.Domains.SelectedTicket;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.SelectedTicket
{
    public interface ISelectedTicketHttp
    {
        IObservable<SelectedTickets> GetSelectedTickets(int presentID);
        IObservable<SelectedTickets> GetSelectedTicketsByItemID(int itemID);
        IObservable<SelectedTicketResult> DetermineSelectedTicket(int presentID, int contentID, GoodsType type);
    }
}
