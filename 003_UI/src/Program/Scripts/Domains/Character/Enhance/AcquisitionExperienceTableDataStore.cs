/*
 * Singleton cache over the experience table that the repository fetches.
 * GetAcquisitionExperienceTable checks the per-(grade, material type) cache first, then the cached
 * whole table, and only then calls the repository. Whichever path finds the row fills the per-key
 * cache. ClearCharacterCache drops both caches, so the next lookup fetches again. The same-element
 * bonus is applied on every read, never stored, so one cached value serves both element cases.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Character.Status;
using Program.Scripts.Domains.MyData;
using UniRx;

namespace Program.Scripts.Domains.Character.Enhance
{
    public class AcquisitionExperienceTableDataStore : IAcquisitionExperienceTableDataStore
    {
        /// <summary>
        /// Same 1.5 factor as AcquisitionExperienceTable uses, but declared separately, so changing
        /// one does not change the other.
        /// </summary>
        const float EXP_MULTIPLIER_FOR_SAME_ELEMENT = 1.5f;
        const float EXP_MULTIPLIER_FOR__NOT_SAME_ELEMENT = 1f;
        const string ACQUISITION_EXPERIENCE_TABLE_KEY = "AcquisitionExperienceTable";

        /// <summary>
        /// Built once, on a repository that talks through the shared ApiClient instance, so all
        /// callers share one pair of caches.
        /// </summary>
        static readonly AcquisitionExperienceTableDataStore _instance = new AcquisitionExperienceTableDataStore(new AcquisitionExperienceTableRepository(ApiClient.GetInstance()));

        /// <summary>
        /// Holds base experience with no bonus applied, e.g. grade 3 with one material type mapped
        /// to 200; callers get 200, or 300 with the bonus.
        /// </summary>
        private Dictionary<Tuple<int, MaterialType>, long> _elementCache = new Dictionary<Tuple<int, MaterialType>, long>();
        /// <summary>
        /// Keyed by a single constant string, so this holds at most one entry: the last fetched
        /// full table.
        /// </summary>
        private Dictionary<Tuple<string>, List<AcquisitionExperienceTable>> _tableCache = new Dictionary<Tuple<string>, List<AcquisitionExperienceTable>>();
        IAcquisitionExperienceTableRepository _repository;

        private AcquisitionExperienceTableDataStore(IAcquisitionExperienceTableRepository experienceRepository)
        {
            _repository = experienceRepository;
        }

        public static AcquisitionExperienceTableDataStore Instance { get { return _instance; } }

        public bool HasCache(int grade, MaterialType materialType)
        {
            if (_elementCache.ContainsKey(UniRx.Tuple.Create(grade, materialType))) return true;
            return false;
        }

        /// <summary>
        /// Clears both levels, so stale data in either cache cannot be served after the table
        /// changes.
        /// </summary>
        public void ClearCharacterCache()
        {
            _elementCache.Clear();
            _tableCache.Clear();
        }

        /// <summary>
        /// Emits exactly once on every path: cached values through Observable.Return, fetched ones
        /// through First.
        /// </summary>
        public IObservable<long> GetAcquisitionExperienceTable(int grade, MaterialType materialType, bool isSameElement)
        {
            float expMultiplier = isSameElement ? EXP_MULTIPLIER_FOR_SAME_ELEMENT : EXP_MULTIPLIER_FOR__NOT_SAME_ELEMENT;

            var elementKey = UniRx.Tuple.Create(grade, materialType);
            // The multiplier is applied here because the cache keeps base values; e.g. a cached
            // 200 gives 300 when isSameElement is true.
            if (_elementCache.ContainsKey(elementKey)) return Observable.Return((long)(_elementCache[elementKey] * expMultiplier));

            var tableKey = UniRx.Tuple.Create(ACQUISITION_EXPERIENCE_TABLE_KEY);
            if (_tableCache.ContainsKey(tableKey))
            {
                var table = _tableCache[tableKey];
                return Observable.Return((long)(SearchAcquisitionExperienceTable(table, grade, materialType) * expMultiplier));
            }

            return _repository
                .GetAcquisitionExperienceTable()
                .Select(table =>
                {
                    // Two fetches started before either finished may both store the table; the key
                    // is fixed, so the later one overwrites the earlier.
                    _tableCache[tableKey] = table;
                    return (long)(SearchAcquisitionExperienceTable(table, grade, materialType) * expMultiplier);
                }).First();
        }

        /// <summary>
        /// Linear scan that also fills the per-key cache on a hit. On a miss it returns 0 and
        /// caches nothing, so later lookups for that key scan the table again.
        /// </summary>
        private long SearchAcquisitionExperienceTable(List<AcquisitionExperienceTable> table, int grade, MaterialType materialType)
        {
            var elementKey = UniRx.Tuple.Create(grade, materialType);

            foreach (AcquisitionExperienceTable expTable in table)
            {
                if (grade == expTable.Grade && materialType == expTable.MaterialType)
                {
                    // Overwrites, since a fetch started before another finished may reach here
                    // for a key that is already cached.
                    _elementCache[elementKey] = expTable.Experience;
                    return expTable.Experience;
                }
            }

            return 0;
        }

        /// <summary>
        /// Goes straight to the repository, bypassing and not filling either cache.
        /// </summary>
        public IObservable<List<AcquisitionExperienceTable>> GetAcquisitionExperienceTable()
        {
            return _repository.GetAcquisitionExperienceTable();
        }
    }

}
