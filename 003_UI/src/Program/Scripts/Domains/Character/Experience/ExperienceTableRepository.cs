/*
 * Loads experience-level tables from the API, for one grade or for all grades, and turns each
 * response into a CharacterExperienceTable. Responses are lists of protobuf messages that are read
 * as LevelThreshold entries.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.Enhance;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Components.Communication;
using UniRx;
using System.Linq;
using App.Models;

namespace Program.Scripts.Domains.Character.Experience
{
    public class ExperienceTableRepository : IExperienceTableRepository
    {
        /// <summary>
        /// Filled with the grade number, for example grade 3 gives
        /// "/characters/master/level_tables/3".
        /// </summary>
        const string MASTER_EXPERIENCE_TABLE_END_POINT = "/characters/master/level_tables/{0}";
        readonly IApiClient _apiClient;

        public ExperienceTableRepository(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public IObservable<CharacterExperienceTable> GetExperienceTable(Grade grade)
        {
            // Only the first response is passed on.
            return _apiClient.Get(string.Format(MASTER_EXPERIENCE_TABLE_END_POINT, grade.Value))
                .Select(x => MakeByProtobufs(x, grade.Value))
                .First();
        }

        public IObservable<List<CharacterExperienceTable>> GetExperienceTable()
        {
            // Requests grades 1 through 7, the same range that Grade.MIN and Grade.MAX describe.
            var grades = Enumerable.Range(1, 7).ToList();

            // Starts one GET per grade, keeps each request paired with its grade, and waits for
            // all of them; WhenAll's array follows the input sequence, and it is then converted to
            // a list.
            return Observable.WhenAll(
                    grades
                        .ToDictionary(x => x, x => _apiClient.Get(string.Format(MASTER_EXPERIENCE_TABLE_END_POINT, x)))
                        .Select(x => x.Value.Select(y => MakeByProtobufs(y, x.Key)))
                )
                .Select(x => x.ToList());
        }

        CharacterExperienceTable MakeByProtobufs(IList<ProtoBuf.IExtensible> protobufs, int grade)
        {
            // An empty response produces null instead of a table.
            if (protobufs.Count < 1) return null;
            // Cast throws if any message is not a LevelThreshold, and ToDictionary throws if two
            // entries share a level; the result maps each level to the experience it needs.
            var values = protobufs.Cast<LevelThreshold>()
                .ToDictionary(proto => (int) proto.level, proto => (long) proto.experience);
            return new CharacterExperienceTable(grade, values);
        }
    }
}
