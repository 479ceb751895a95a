/*
 * Fetches present lists and submits receipts through the injected API client, turning protobuf
 * responses into domain objects. GetList and GetSummmonTicketList both GET the presents endpoint
 * with a different tab and decode each message as App.Models.Present; they differ only in the
 * factory applied. Both end with First(), so the returned observable completes after the first
 * response. Receive posts the IDs of the given presents and maps the reply to a domain
 * ReceivePresentResult.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using ProtoBuf;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.SummonTicket;
using Program.Scripts.Infrastructures.Factories.SummonTicket;
using UniRx;

namespace Program.Scripts.Domains.Present
{
    public class PresentRepository : IPresentRepository
    {
        IApiClient _client;

        public PresentRepository(IApiClient client)
        {
            _client = client;
        }

        public IObservable<List<Present>> GetList()
        {
            return _client.Get("/presents?tab=item")
                          .Select(MakeByProtobufs)
                          .First();
        }

        public IObservable<List<SummonTicket.SummonTicket>> GetSummmonTicketList()
        {
            return _client.Get("/presents?tab=summon")
                          .Select(MakeSummonTicketsByProtobufs)
                          .First();
        }

        List<Present> MakeByProtobufs(IList<IExtensible> protobufs)
        {
            // An empty response yields an empty list; otherwise Cast throws InvalidCastException
            // if any message is not an App.Models.Present.
            if (protobufs.Count < 1) { return new List<Present>(); }
            return protobufs
                   .Cast<App.Models.Present>()
                   .Select(PresentFactory.Make)
                   .ToList();
        }

        List<SummonTicket.SummonTicket> MakeSummonTicketsByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count < 1) { return new List<SummonTicket.SummonTicket>(); }
            return protobufs
                   .Cast<App.Models.Present>()
                   .Select(SummonTicketFactory.Make)
                   .ToList();
        }

        public IObservable<ReceivePresentResult> Receive(IPresent[] presents)
        {
            var parameter = new ReceivePresentParameter();
            // Sends each present's ID value in array order; an empty array sends an empty ID list.
            parameter.presentIds.AddRange(presents.Select(p => p.ID.Value));

            var protobufs = new List<IExtensible>() {parameter};

            // Unlike the GET methods this has no First() on the observable; the reply's first
            // message must be an App.Models.ReceivePresentResult, and an empty reply makes the
            // inner First throw.
            return _client.Post("/presents/receive", protobufs)
                          .Select(protobuf => protobuf.Cast<App.Models.ReceivePresentResult>().First())
                          .Select(ReceivePresentResultFactory.Make);
        }
    }
}
