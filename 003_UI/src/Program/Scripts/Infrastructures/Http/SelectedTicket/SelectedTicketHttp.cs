/*
 * Fetches and settles selectable tickets through the API client. Each call formats an ID into an
 * endpoint path and sends a GET or POST. The protobuf list that comes back is mapped into a domain
 * object through SelectedTicketFactory. All three public calls take only the first emitted
 * response, so each returned observable yields one value and completes. Decoding keeps just the
 * first message in the response, and Cast throws if that message is not the expected type.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.SelectedTicket;
using System.Linq;
using App.Models;
using ProtoBuf;
using UI.Scripts.UIEnum;
using UniRx;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.SelectedTicket;

namespace Program.Scripts.Infrastructures.Http.SelectedTicket
{
    public class SelectedTicketHttp : ISelectedTicketHttp
    {
        private readonly IApiClient _client;

        /// <summary>
        /// This path serves two calls: the GET that reads a ticket's choices and the POST in
        /// DetermineSelectedTicket that settles the choice. For example, ID 12 gives
        /// /selectable_tickets/12.
        /// </summary>
        private const string API_SELECTED_TICKETS = "/selectable_tickets/{0}";
        
        private const string API_SELECTED_TICKETS_BY_ITEM = "/selectable_tickets/selection/{0}";

        public SelectedTicketHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<SelectedTickets> GetSelectedTickets(int presentID)
        {
            string apiFormat = string.Format(API_SELECTED_TICKETS, presentID);
            return _client.Get(apiFormat).Select(MakeSelectedTicketCategoryByProtobufs).First();
        }
        
        public IObservable<SelectedTickets> GetSelectedTicketsByItemID(int itemID)
        {
            string apiFormat = string.Format(API_SELECTED_TICKETS_BY_ITEM, itemID);
            return _client.Get(apiFormat).Select(MakeSelectedTicketCategoryByProtobufs).First();
        }

        /// <summary>
        /// LINQ First throws InvalidOperationException on an empty list, so an empty response
        /// reaches the subscriber as an error rather than as a null result.
        /// </summary>
        SelectedTickets MakeSelectedTicketCategoryByProtobufs(IList<IExtensible> protobufs)
        {
            return protobufs.Cast<SelectionTicketDetail>().Select(SelectedTicketFactory.Make).First();
        }
        
        public IObservable<SelectedTicketResult> DetermineSelectedTicket(int selectTicketID, int contentID, GoodsType type)
        {
            // The content ID is cast to uint, so a negative ID wraps to a large unsigned value
            // rather than failing. The goods type carries the wire's numbers (Item 0, Equipment 1,
            // Unit 2 for Character).
            var selectableItem = new SelectableItemParameter() { id = (uint)contentID, type = (SelectableItemParameter.Type) type };
            
            // The request body is a one-element protobuf list that holds only the chosen item.
            var postParam = new List<IExtensible>() { selectableItem };
            
            string apiFormat = string.Format(API_SELECTED_TICKETS, selectTicketID);
            
            return _client.Post(apiFormat, postParam).Select(MakeSelectedTicketResultByProtobufs).First();
        }
        
        /// <summary>
        /// The POST answer uses a different message type (SelectionTicketResult) from the GET
        /// answer, but it is decoded the same way: only the first message is converted.
        /// </summary>
        SelectedTicketResult MakeSelectedTicketResultByProtobufs(IList<IExtensible> protobufs)
        {
            return protobufs.Cast<SelectionTicketResult>().Select(SelectedTicketFactory.Make).First();
        }
    }
}
