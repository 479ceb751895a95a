/*
 * Fetches the ids of listable worlds with a GET to "/worlds". Each protobuf is cast to
 * ListableWorld and reduced to its id. Only the first response is taken, and then the stream
 * completes.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using UniRx;

namespace Program.Scripts.Domains.World
{
    public class WorldRepository : IWorldRepository
    {
        private const string LISTABLE_WORLD_ID_END_POINT = "/worlds";
        private IApiClient _apiClient;
        public WorldRepository(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }
        public IObservable<List<ID>> GetListableWorldID()
        {
            return _apiClient.Get(LISTABLE_WORLD_ID_END_POINT).Select(protobufs => MakeByProtobuf(protobufs.Cast<App.Models.ListableWorld>())).First();
        }

        private List<ID> MakeByProtobuf(IEnumerable<App.Models.ListableWorld> protobufs)
        {
            // An empty response gives an empty list, not null.
            return  protobufs.Select(protobuf => new ID(protobuf.id)).ToList();
        }
    }
}
