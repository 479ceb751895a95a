/*
 * Fetches the experience table from the master endpoint through the API client. Each protobuf
 * message in the response becomes a domain row through AcquisitionExperienceTableFactory.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using UniRx;

namespace Program.Scripts.Domains.Character.Enhance
{
    public class AcquisitionExperienceTableRepository : IAcquisitionExperienceTableRepository
    {
        const string ACQUISITION_EXPERIENCE_TABLE_END_POINT = "/characters/master/experience_table";
        readonly IApiClient _apiClient;

        public AcquisitionExperienceTableRepository(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public IObservable<List<AcquisitionExperienceTable>> GetAcquisitionExperienceTable()
        {
            // First makes the observable complete after the first response, so each call yields a
            // single table.
            return _apiClient
                .Get(ACQUISITION_EXPERIENCE_TABLE_END_POINT)
                .Select(result => MakeByProtobufs(result)).First();
        }

        /// <summary>
        /// An empty response gives an empty list. Any message that is not an EnhancementExperience
        /// makes Cast throw InvalidCastException while the list is built.
        /// </summary>
        List<AcquisitionExperienceTable> MakeByProtobufs(IList<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count < 1) return new List<AcquisitionExperienceTable>();

            return protobufs
                .Cast<App.Models.EnhancementExperience>()
                .Select(AcquisitionExperienceTableFactory.Make).ToList();
        }
    }
}
