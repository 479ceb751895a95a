/*
 * Opens a summon ticket by POSTing to a path built from the present ID. The first GachaResult in
 * the response is converted into a SelectedTicketResult, the same result type the
 * selectable-ticket calls return. Only the first response is passed on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.SelectedTicket;
using ProtoBuf;
using UniRx;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.SelectedTicket;

namespace Program.Scripts.Infrastructures.Http.SummonTicket
{
    public class SummonTicketHttp : ISummonTicketHttp
    {
        private readonly IApiClient _client;
        
        const string API_OPEN = "/summon_tickets/{0}";

        public SummonTicketHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<SelectedTicketResult> Open(int presentID)
        {
            string apiFormat = string.Format(API_OPEN, presentID);
            return _client.Post(apiFormat).Select(MakeReceivedResultByProtobufs).First();
        }

        /// <summary>
        /// LINQ First throws on an empty response, and Cast throws if the first message is not a
        /// GachaResult.
        /// </summary>
        SelectedTicketResult MakeReceivedResultByProtobufs(List<IExtensible> protobufs)
        {
            return protobufs.Cast<GachaResult>().Select(SelectedTicketFactory.Make).First();
        }
    }
}
