/*
 * A process-wide singleton that serves the character sell table, fetching it through
 * SellCharacterTableRepository and reusing it until CharacterCacheClear empties it.
 */
using System.Linq;
using System.Collections.Generic;
using UniRx;
using Program.Scripts.Components.Communication;

namespace Program.Scripts.Domains.Character.Sale {
    public class SellCharacterTableDataStore {
        static SellCharacterTableDataStore() {
            Instance = new SellCharacterTableDataStore(new SellCharacterTableRepository(ApiClient.GetInstance()));
        }

        private readonly SellCharacterTableRepository _repository;
        private List<SellCharacterProfit> _cache = new List<SellCharacterProfit>();

        public static SellCharacterTableDataStore Instance { get; }

        private SellCharacterTableDataStore(SellCharacterTableRepository sellCharacterRepository) {
            _repository = sellCharacterRepository;
        }

        public bool IsCache() {
            return _cache.Any();
        }

        public void CharacterCacheClear() {
            _cache.Clear();
        }

        /// <summary>
        /// An empty list counts as no cache, so a table with no rows is fetched again on every
        /// call. A cached call returns the very list instance the store holds.
        /// </summary>
        public IObservable<List<SellCharacterProfit>> GetProfitTable() {
            if (IsCache()) {
                return Observable.Return(_cache);
            }
            return _repository.GetCharacterSellTable()
                .Do(table => _cache = table)
                .First();
        }
    }
}
