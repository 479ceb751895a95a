/*
 * Fetches the character voice pattern list from the server and turns each protobuf record in the
 * reply into a domain VoicePattern through VoicePatternFactory.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Character.VoicePattern;
using Program.Scripts.Infrastructures.Factories.Character.VoicePattern;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Character.VoicePattern
{
    public class VoicePatternHttp : IVoicePatternHttp
    {
        private const string API_LIST = "/characters/voice_patterns";

        private readonly IApiClient _client;

        public VoicePatternHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<Program.Scripts.Domains.Character.VoicePattern.VoicePattern>> GetList()
        {
            return _client.Get(API_LIST).Select(MakeListFromProtobufs);
        }

        /// <summary>
        /// Every reply element is cast to CharacterVoicePattern, so an element of another type
        /// throws InvalidCastException; an empty reply yields an empty list rather than an error.
        /// </summary>
        private List<Program.Scripts.Domains.Character.VoicePattern.VoicePattern> MakeListFromProtobufs(List<IExtensible> protobufs)
        {
            return protobufs.Cast<CharacterVoicePattern>()
                .Select(VoicePatternFactory.Make)
                .ToList();
        }
    }
}
