/*
 * Serves character experience tables by grade, backed by an in-memory cache in front of the
 * repository. Single-grade requests fill the cache one entry at a time, while the all-grades
 * request replaces the whole cache.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Components.Communication;
using UniRx;
using System.Linq;

namespace Program.Scripts.Domains.Character.Experience
{
    public class ExperienceTableDataStore : IExperienceTableDataStore
    {
        /// <summary>
        /// Every request that misses the cache is fetched through this repository.
        /// </summary>
        private readonly IExperienceTableRepository _repository;

        static ExperienceTableDataStore()
        {
            Instance = new ExperienceTableDataStore(new ExperienceTableRepository(ApiClient.GetInstance()));
        }

        /// <summary>
        /// Keyed by Grade instances built fresh at each lookup, so hits depend on IntValueObject's
        /// equality for equal values.
        /// </summary>
        Dictionary<Grade, CharacterExperienceTable> _cache = new Dictionary<Grade, CharacterExperienceTable>();

        private ExperienceTableDataStore(IExperienceTableRepository experienceRepository)
        {
            _repository = experienceRepository;
        }

        public static ExperienceTableDataStore Instance { get; }

        public IObservable<CharacterExperienceTable> GetExperienceTable(Grade grade)
        {
            // On a hit, the cached table is replayed synchronously and the repository is not
            // called.
            if (_cache.ContainsKey(grade))
            {
                return Observable.Return(_cache[grade]);
            }

            // On a miss, the fetched table is stored in the cache before subscribers see it, and
            // only the first emitted table is passed on.
            return _repository.GetExperienceTable(grade)
                .Do(table => _cache.Add(grade, table))
                .First();
        }

        public IObservable<List<CharacterExperienceTable>> GetExperienceTable()
        {
            // Returns from the cache only when all seven grades, 1 through 7, are present; one
            // missing grade forces a full refetch.
            if (Enumerable.Range(1, 7).Select(x => new Grade(x)).All(x => _cache.ContainsKey(x)))
            {
                return Observable.Return(_cache.Select(x => x.Value).ToList());
            }

            return _repository.GetExperienceTable()
                .Do(x =>
                {
                    _cache.Clear();
                    // Each table is keyed by its own Grade value, so the cache again holds every
                    // grade the server returned.
                    _cache = x.ToDictionary(table => new Grade(table.Grade), table => table);
                });
        }
    }
}
