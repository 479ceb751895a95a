/*
 * Requests the predicted post-evolution state of one character from the API and builds a
 * CharacterDetail from the response. The character's UniqueID value is placed into the endpoint
 * path.
 */
using System.Collections.Generic;
using System.Linq;

using Program.Scripts.Components;
using Program.Scripts.Components.Communication;
using ProtoBuf;

using UniRx;

namespace Program.Scripts.Domains.Character.Evolution
{
    public class EvolutionPredictionCharacterRepository : IEvolutionPredictionCharacterRepository
    {
        public static EvolutionPredictionCharacterRepository Instance { get; }

        readonly IApiClient _apiClient;

        private const string EVOLUTION_PREDICTION_CHARACTER_END_POINT = "/characters/master/{0}/evolution_prediction";

        static EvolutionPredictionCharacterRepository()
        {
            Instance = new EvolutionPredictionCharacterRepository(ApiClient.GetInstance());
        }

        EvolutionPredictionCharacterRepository(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public IObservable<CharacterDetail> GetEvolutionPredictionCharacterParameter(UniqueID id)
        {
            // The {0} is replaced with id.Value. For example, 42 gives
            // /characters/master/42/evolution_prediction.
            return _apiClient.Get(string.Format(EVOLUTION_PREDICTION_CHARACTER_END_POINT, id.Value))
                .Select(protobuf => MakeByProtobufs(protobuf))
                .First();
        }


        CharacterDetail MakeByProtobufs(IEnumerable<IExtensible> protobufs)
        {
            // Only the first Unit message is used. An empty response makes First throw.
            return protobufs.Cast<App.Models.Unit>()
                .Select(CharacterDetailFactory.Make)
                .First();
        }
    }
}
