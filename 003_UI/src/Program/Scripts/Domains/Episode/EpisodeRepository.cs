/*
 * Fetches episode lists and posts character episode reads through the shared API client, mapping
 * each response into domain objects. Main and character lists are cast and converted inside one
 * Select. Event lists are streamed item by item and gathered back into a list, while the read call
 * returns its result unconverted. One lazily created instance wraps the ApiClient singleton.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Episode.Character;
using Program.Scripts.Domains.Episode.Event;
using Program.Scripts.Domains.Episode.Main;
using UniRx;

namespace Program.Scripts.Domains.Episode
{
    public class EpisodeRepository : IEpisodeRepository
    {
        private const string MAIN_EPISODE_LIST_END_POIN = "/episode/main/list";
        private const string EVENT_EPISODE_LIST_END_POINT = "/episode/event/list";
        private const string CHARACTER_EPISODE_LIST_END_POIN = "/episode/character/list";
        /// <summary>
        /// The {0} placeholder receives the episode ID value; for example, ID 12 gives
        /// /episode/character/12/read.
        /// </summary>
        private const string CHARACTER_EPISODE_READ_END_POINT = "/episode/character/{0}/read";

        // シングルトンオブジェクト
        private static EpisodeRepository _instance;

        private readonly IApiClient _apiClient;

        // コンストラクタ
        private EpisodeRepository(IApiClient apiClient)
        {
            this._apiClient = apiClient;
        }

        public static EpisodeRepository Instance
        {
            get
            {
                if (_instance != null) return _instance;

                // Created on first access with the ApiClient singleton; later calls return the
                // same instance.
                _instance = new EpisodeRepository(ApiClient.GetInstance());

                return _instance;
            }
        }

        /// <summary>
        /// メインフローのエピソードリストを取得する
        /// </summary>
        public IObservable<List<MainStory>> GetMainStories()
        {
            return _apiClient.Get(MAIN_EPISODE_LIST_END_POIN)
                .Select(protobufs => MakeByProtobufs(protobufs.Cast<MainScenario>()));
        }

        /// <summary>
        /// キャラクター別のエピソードリストを取得する
        /// </summary>
        public IObservable<List<CharacterStory>> GetCharacterStories()
        {
            return _apiClient.Get(CHARACTER_EPISODE_LIST_END_POIN)
                .Select(protobufs => MakeByProtobufs(protobufs.Cast<CharacterScenario>()));
        }

        /// <summary>
        /// イベントのエピソードリストを取得する
        /// </summary>
        public IObservable<IList<EventStory>> GetEventStories()
        {
            return _apiClient.Get(EVENT_EPISODE_LIST_END_POINT)
                .SelectMany(list => list.ToObservable())
                .Cast<ProtoBuf.IExtensible, EventScenario>()
                .Select(EventStoryFactory.Make)
                .ToList();
        }

        /// <summary>
        /// キャラクターエピソードを読了する
        /// </summary>
        public IObservable<CharacterEpisodeReadResult> ReadCharacterEpisode(ID id)
        {
            var endpoint = string.Format(CHARACTER_EPISODE_READ_END_POINT, id.Value);
            // First throws if the response holds no message, and any further messages are ignored.
            return _apiClient.Post(endpoint).Select(protobuf => protobuf.Cast<CharacterEpisodeReadResult>().First());
        }

        private List<MainStory> MakeByProtobufs(IEnumerable<MainScenario> protobuf)
        {
            return protobuf.Select(MainStoryFactory.Make).ToList();
        }

        private List<CharacterStory> MakeByProtobufs(IEnumerable<CharacterScenario> protobuf)
        {
            return protobuf.Select(CharacterStoryFactory.Make).ToList();
        }
    }
}
