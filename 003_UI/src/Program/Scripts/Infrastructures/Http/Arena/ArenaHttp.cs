/*
 * Wraps the arena web API. Each public method sends a GET or POST through the injected client to a
 * fixed path, then uses Select with a private converter to map the returned protobuf list into a
 * domain model. Each converter casts the messages to one expected protobuf type and passes them
 * through ArenaFactory.Make. All converters return null for an empty list, and all but the
 * reward-list converter keep only the first converted item. Some public methods add First so the
 * observable ends after one response; the others pass on every emission from the client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.Arena;
using Program.Scripts.Domains.Battle;


using App.Models;
using ProtoBuf;

namespace Program.Scripts.Infrastructures.Http.Arena
{
    public class ArenaHttp : IArenaHttp
    {
        private const string API_ARENA_INFORMATION = "/arena";
        private const string API_ARENA_STATUS = "/arena_status";
        private const string API_ARENA_RANKING = "/arena_ranking";
        private const string API_GET_ARENA_REWARD = "/arena_reward";
        private const string API_GET_ARENA_MASTER_REWARD = "/arena/master/reward";
        private const string API_GET_ARENA_BATTLE = "/matches";
        /// <summary>
        /// The placeholder is filled with the match ID's Value in EndMatch.
        /// </summary>
        private const string API_END_ARENA_BATTLE = "/matches/{0}";
        /// <summary>
        /// The placeholder is filled with the reward ID, so an ID of 12 gives
        /// "/arena_reward/12/receive".
        /// </summary>
        private const string API_CLAIM_ARENA_REWARD = "/arena_reward/{0}/receive";
        
        private readonly IApiClient _client;

        public ArenaHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        /// <summary>
        /// Cast and Select are lazy and FirstOrDefault stops at the first item, so only the first
        /// message is cast and converted; a wrong type there throws InvalidCastException.
        /// </summary>
        private Domains.Arena.Arena MakeInformationByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
                return null;

            return protobufs
        .Cast<App.Models.Arena>()
                .Select(ArenaFactory.Make)
                .FirstOrDefault();
        }
        
        private ArenaParsonalModel MakeArenaStatusByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
                return null;

            return protobufs
                .Cast<App.Models.ArenaStatus>()
                .Select(ArenaFactory.Make)
                .FirstOrDefault();
        }
        
        private ArenaMainRankingModel MakeArenaRankingByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
                return null;

            return protobufs
                .Cast<ArenaRankingList>()
                .Select(ArenaFactory.Make)
                .FirstOrDefault();
        }
        
        /// <summary>
        /// ToList converts every message, so any element that is not an ArenaReward throws here. An
        /// empty response yields null rather than an empty collection, so callers must check for
        /// null.
        /// </summary>
        private IEnumerable<IArenaRewardModel> MakeArenaRewardsByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
                return null;

            return protobufs
                .Cast<ArenaReward>()
                .Select(ArenaFactory.Make)
                .ToList();
        }
        
        private IArenaMasterRewardModel MakeArenaMasterRewardsByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
                return null;

            return protobufs
                .Cast<ArenaMasterReward>()
                .Select(ArenaFactory.Make)
                .FirstOrDefault();
        }
        
        private IArenaRewardModel MakeArenaRewardByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
                return null;

            return protobufs
                .Cast<ArenaReward>()
                .Select(ArenaFactory.Make)
                .FirstOrDefault();
        }

        private EndBattleResultModel MakeEndArenaBattleByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
                return null;

            return protobufs
                .Cast<EndMatchResult>()
                .Select(ArenaFactory.Make)
                .FirstOrDefault();
        }

        /// <summary>
        /// Only the ProgressID built from the first listed match is returned; any further matches
        /// in the response are dropped.
        /// </summary>
        private ProgressID MakeArenaMatchesByProtobufs(IList<IExtensible> protobufs)
        {
            if (protobufs.Count <= 0)
                return null;

            return protobufs
                .Cast<ListableMatch>()
                .Select(ArenaFactory.Make)
                .FirstOrDefault();
        }

        public IObservable<Domains.Arena.Arena> GetInformation()
        {
                // First completes the observable after the first response, and signals an error if
                // the client completes without emitting anything.
                return _client.Get(API_ARENA_INFORMATION)
                    .Select(MakeInformationByProtobufs)
                    .First();
        }

        public IObservable<ArenaParsonalModel> GetArenaStatus()
        {
                        return _client.Get(API_ARENA_STATUS)
                                .Select(MakeArenaStatusByProtobufs)
                                .First();
        }
        
        public IObservable<ArenaMainRankingModel> GetArenaRanking()
        {
                return _client.Get(API_ARENA_RANKING)
                        .Select(MakeArenaRankingByProtobufs)
                        .First();
        }
        
        public IObservable<IArenaMasterRewardModel> GetArenaMasterReward()
        {
                        // Without First, this observable emits once for every emission of the
                        // client observable.
                        return _client.Get(API_GET_ARENA_MASTER_REWARD)
                                .Select(MakeArenaMasterRewardsByProtobufs);
        }
        public IObservable<ProgressID> GetMatches()
        {
                        return _client.Get(API_GET_ARENA_BATTLE)
                                .Select(MakeArenaMatchesByProtobufs);
        }

        public IObservable<EndBattleResultModel> EndMatch(ProgressID matchID, ResultType result)
        {
            // The enum member name is lower-cased before sending, so a member named Win would be
            // sent as "win".
            var param = new EndBattleParameter 
            {
                battleResult = result.ToString().ToLower(),
            };

            // The parameter is wrapped in a one-element list because the client's Post takes the
            // request body as a list of protobuf messages.
            var protobufs = new List<IExtensible>() { param };
            return _client.Post(string.Format(API_END_ARENA_BATTLE, matchID.Value), protobufs)
                    .Select(MakeEndArenaBattleByProtobufs);
        }

        public IObservable<IEnumerable<IArenaRewardModel>> GetArenaReward()
        {
            return _client.Get(API_GET_ARENA_REWARD)
                .Select(MakeArenaRewardsByProtobufs);
        }

        public IObservable<IArenaRewardModel> ClaimArenaReward(int rewardID)
        {
                        // No body is sent with this Post; the reward ID in the path is the only
                        // thing that identifies which reward is claimed.
                        return _client.Post(string.Format(API_CLAIM_ARENA_REWARD, rewardID))
                                .Select(MakeArenaRewardByProtobufs)
                                .First();
        }
    }
}
