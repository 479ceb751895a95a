/*
 * Fetches the evolution gold table from the API through the shared ApiClient instance and converts
 * each protobuf entry into an EvolutionConsumptionGold. The data store's singleton is built on
 * this repository and caches what it returns.
 */
using System.Collections.Generic;
using System.Linq;

using Program.Scripts.Components;
using Program.Scripts.Components.Communication;

using ProtoBuf;

using UniRx;

namespace Program.Scripts.Domains.Character.Evolution
{
    public class EvolutionConsumptionGoldRepository : IEvolutionConsumptionGoldRepository
    {
        public static EvolutionConsumptionGoldRepository Instance { get; }

        readonly IApiClient _apiClient;

        private const string EVOLUTION_CONSUMPTION_GOLD_END_POINT = "/characters/master/evolution/gold_table";

        static EvolutionConsumptionGoldRepository()
        {
            Instance = new EvolutionConsumptionGoldRepository(ApiClient.GetInstance());
        }

        EvolutionConsumptionGoldRepository(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public IObservable<List<EvolutionConsumptionGold>> GetEvolutionConsumptionGold()
        {
            return _apiClient
                .Get(EVOLUTION_CONSUMPTION_GOLD_END_POINT)
                .Select(protobufs => MakeByProtobufs(protobufs.Cast<App.Models.EvolutionGold>())).First();
        }

        List<EvolutionConsumptionGold> MakeByProtobufs(IEnumerable<App.Models.EvolutionGold> protobufs)
        {
            return protobufs.Select(EvolutionConsumptionGoldFactory.Make)
                .ToList();
        }
    }
}
