/*
 * Loads the present log through the API client and turns each message into a ReceivedHistory via
 * ReceivedHistoryFactory. GetList takes only the first response with First(); an empty response
 * gives an empty list, and a message that is not a PresentLog makes Cast throw.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using ProtoBuf;
using Program.Scripts.Components.Communication;
using UniRx;

namespace Program.Scripts.Domains.Present.ReceivedHistory
{
    public class ReceivedHistoryRepository : IReceivedHistoryRepository
    {
        IApiClient _client;

        public ReceivedHistoryRepository(IApiClient client)
        {
            _client = client;
        }

        public IObservable<List<ReceivedHistory>> GetList()
        {
            return _client.Get("/present_logs")
                          .Select(MakeByProtobufs)
                          .First();
        }

        List<ReceivedHistory> MakeByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count < 1) { return new List<ReceivedHistory>(); }
            return protobufs
                   .Cast<PresentLog>()
                   .Select(ReceivedHistoryFactory.Make)
                   .ToList();
        }
    }
}
