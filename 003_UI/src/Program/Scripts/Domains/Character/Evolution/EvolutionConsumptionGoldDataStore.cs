/*
 * Process-wide singleton that keeps the evolution gold table in memory under one fixed key. The
 * first GetEvolutionConsumptionGold call fetches the table from the repository and caches the
 * first table emitted. Later calls return the cached list at once until CacheClrea empties the
 * cache and forces a new fetch.
 */
using System.Collections.Generic;

using Program.Scripts.Components;
using Program.Scripts.Components.Character;
using Program.Scripts.Domains.Character.Master;

using UniRx;

namespace Program.Scripts.Domains.Character.Evolution
{
    public class EvolutionConsumptionGoldDataStore : IEvolutionConsumptionGoldDataStore
    {
        public static EvolutionConsumptionGoldDataStore Instance { get; }

        /// <summary>
        /// Only one key is ever used, so this holds at most one table.
        /// </summary>
        readonly Dictionary<string, List<EvolutionConsumptionGold>> _cache = new Dictionary<string, List<EvolutionConsumptionGold>>();
        readonly IEvolutionConsumptionGoldRepository _repository;

        private const string EVOLUTION_CONSUMPTION_GOLD_CACHE_KEY = "EvolutionConsumptionGoldTable";

        static EvolutionConsumptionGoldDataStore()
        {
            Instance = new EvolutionConsumptionGoldDataStore(EvolutionConsumptionGoldRepository.Instance);
        }

        EvolutionConsumptionGoldDataStore(IEvolutionConsumptionGoldRepository repository)
        {
            _repository = repository;
        }

        public bool IsCache()
        {
            return _cache.ContainsKey(EVOLUTION_CONSUMPTION_GOLD_CACHE_KEY);
        }

        public void CacheClrea()
        {
            _cache.Clear();
        }

        public IObservable<List<EvolutionConsumptionGold>> GetEvolutionConsumptionGold()
        {
            if (IsCache())
            {
                // Returns the same list instance on every call, so all callers share it.
                return Observable.Return(_cache[EVOLUTION_CONSUMPTION_GOLD_CACHE_KEY]);
            }

            return _repository.GetEvolutionConsumptionGold()
                .First(table =>
                {
                    _cache.Add(EVOLUTION_CONSUMPTION_GOLD_CACHE_KEY, table);
                    return true;
                });
        }

    }
}
