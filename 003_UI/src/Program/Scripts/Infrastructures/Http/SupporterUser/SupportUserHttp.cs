/*
 * Fetches the supporter candidates for a quest battle and an NPC supporter's character detail. It
 * also registers the user as a supporter and collects the results of the user's supporter usage.
 * The GET paths are built from the battle ID's Value; the entry and flush calls are POSTs with no
 * body. Each decoder handles an empty response in its own way: an empty list, a null detail, or a
 * Result built from 0 and a single NoneReward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Domains.Character;
using ID = Program.Scripts.Domains.Quest.QuestBattle.ID;
using Program.Scripts.Domains.Reward;
using Program.Scripts.Domains.SupportUser;
using Program.Scripts.Domains.SupportUser.SupportUsage;
using ProtoBuf;
using UniRx;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.SupporterUser;
using Unit = App.Models.Unit;

namespace Program.Scripts.Infrastructures.Http.SupporterUser
{
    public class SupportUserHttp : ISupporterUserHttp
    {
        private IApiClient _client;

        private const string API_GET_ALL_SUPPORTERS = "/support_users/{0}";

        private const string API_POST_ENTRY = "/support_users/myself";

        private const string API_GET_ALL_MYSELF_SUPPORTERS = "/support_users/myself/flush";
        
        const string AP_GET_CHARACTER_DETAIL_OF_NPC = "/support_npc/{0}";

        public SupportUserHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<Supporter>> GetList(ID battleID)
        {
            var req = string.Format(API_GET_ALL_SUPPORTERS, battleID.Value);
            return _client.Get(req).Select(MakeByProtobufs).First();
        }

        public IObservable<CharacterDetail> GetNPCCharacterDetail(ID battleID)
        {
            var req = string.Format(AP_GET_CHARACTER_DETAIL_OF_NPC, battleID.Value);
            return _client.Get(req).Select(MakeCharacterDetailByProtobufs).First();
        }
        
        /// <summary>
        /// The count check returns a new empty list for an empty response. Otherwise every message
        /// must be a ListableSupportUserCandidate, or Cast throws.
        /// </summary>
        List<Supporter> MakeByProtobufs(IList<IExtensible> protobufs)
        {
            if(protobufs.Count < 1)
                return new List<Supporter>();

            return protobufs.Cast<ListableSupportUserCandidate>()
                    .Select(SupporterFactory.Make)
                    .ToList();
        }

        /// <summary>
        /// Returns null on an empty response, so subscribers to GetNPCCharacterDetail must handle a
        /// null detail. Otherwise the first Unit message is converted.
        /// </summary>
        CharacterDetail MakeCharacterDetailByProtobufs(IList<IExtensible> protobufs)
        {
            if(protobufs.Count < 1)
                return null;

            return protobufs.Cast<Unit>()
                            .Select(CharacterDetailFactory.Make)
                            .First();
        }

        /// <summary>
        /// Unlike the other calls in this class, this one does not apply First, so it emits once
        /// for every response the client yields.
        /// </summary>
        public IObservable<UniRx.Unit> Entry()
        {
            return _client.Post(API_POST_ENTRY).AsUnitObservable();
        }

        public IObservable<Result> FindMyself()
        {
            return _client.Post(API_GET_ALL_MYSELF_SUPPORTERS)
                .Select(MakeResutlsByProtobufs)
                .First();
        }

        /// <summary>
        /// Only the first message is read. If that message is another type, the as-cast gives null,
        /// and that null is passed on to ResultFactory.Make.
        /// </summary>
        Result MakeResutlsByProtobufs(List<IExtensible> protobufs)
        {
            if (protobufs.Count < 1)
            {
                // An empty flush response becomes a Result built from 0 and a reward list that
                // holds one NoneReward.
                return new Result(0, new List<IReward>() { new NoneReward() });
            }
            var protobuf = protobufs[0] as SupportUsageResult;
            return ResultFactory.Make(protobuf);
        }
    }
}
