/*
 * Reads the character library from the API and turns its protobuf messages into domain objects.
 * GetList fetches the whole library and maps each entry through the injected factory, and Get
 * filters that list for one group, so each Get makes its own _client.Get call. The class also
 * posts a viewed notice for a group and fetches a group's character history, mapped through the
 * static CharacterFactory.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Character.Master;
using Program.Scripts.Domains.Library.Character;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Infrastructures.Factories.Library.Character;
using ProtoBuf;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Infrastructures.Http.Library.Character
{
    using Character = Program.Scripts.Domains.Character.Character;

    public class CharacterLibraryContentHttp : ICharacterLibraryContentHttp
    {
        const string API_LIST = "/libraries/characters";
        const string API_GET_CHARACTER_HISTORY_BY_GROUP = "/units/history/characters/group/{0}";
        const string API_NOTIFY_VIEWED = "/libraries/see/{0}";
        readonly IApiClient _client;
        readonly CharacterLibraryContentFactory _factory;

        public CharacterLibraryContentHttp(IApiClient apiClient, CharacterLibraryContentFactory factory)
        {
            _client = apiClient;
            _factory = factory;
        }
        
        public IObservable<IEnumerable<CharacterLibraryContent>> GetList()
        {
            return _client.Get(API_LIST)
                .Select(protobufs => protobufs.Cast<App.Models.CharacterLibraryContent>().Select(model =>
                {
                    return _factory.Make(model);
                })).First();
        }

        public IObservable<CharacterLibraryContent> Get(GroupID groupID)
        {
            return GetList().Select((contentList) =>
            {
                // Matches on the raw GroupID value; if no content has that group, First throws
                // InvalidOperationException inside the stream, which reaches subscribers as an
                // error.
                return contentList.First((content) =>
                {
                    return content.Group.GroupID.Value.Equals(groupID.Value);
                });
            });
        }

        /// <summary>
        /// 選択した紹介キャラの閲覧通知
        /// </summary>
        public IObservable<Unit> NotifyCharacterViewed(GroupID groupID)
        {
            string endpoint = string.Format(API_NOTIFY_VIEWED, groupID.Value);
            // The reply content is ignored; each reply becomes one Unit.
            return _client.Post(endpoint).AsUnitObservable();
        }

        /// <summary>
        /// キャラクターの情報の履歴一覧を取得
        /// </summary>
        /// <returns></returns>
        public IObservable<IEnumerable<Character>> GetCharacterHistoryListByGroup(GroupID groupID)
        {
            string endpoint = string.Format(API_GET_CHARACTER_HISTORY_BY_GROUP, groupID.Value);
            // Unlike GetList there is no First here, so this emits once for every list the client
            // emits.
            return _client.Get(endpoint)
                .Select(MakeCharacterMasterByProtobufs);
        }

        IEnumerable<Character> MakeCharacterMasterByProtobufs(List<IExtensible> protobufs)
        {
            return protobufs.Cast<App.Models.ListableCharacter>().Select(CharacterFactory.Make);
        }
    }
}
