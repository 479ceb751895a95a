/*
 * Talks to the battle API. It turns quest, arena match and bout requests into protobuf parameter
 * objects, posts them through the injected IApiClient and maps the protobuf replies into domain
 * results. A quest battle runs begin (PostQuestBattleData), then optionally continue or consume,
 * then NotifyQuestBattleResult; each step after begin is keyed by a progress ID. Arena and bout
 * starts return the raw protobuf list for the caller to read. Every request body is a one-element
 * list holding the parameter object, and nothing is kept between calls, so each method is an
 * independent round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using App.Models;
using BattleStage.Scripts.Domain;
using BattleStage.Scripts.Domain.Item;
using BattleStage.Scripts.Domain.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Base;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Errors;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Domains.Party;
using Program.Scripts.Domains.Quest;
using Program.Scripts.Domains.Reward;
using Program.Scripts.Domains.World.Chapter;
using Program.Scripts.Components.Battle;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.Item;
using Program.Scripts.Domains.Quest.QuestBattle.Achievement;
using Program.Scripts.Infrastructures.Factories.Character;
using Program.Scripts.Infrastructures.Factories.Equipment;
using Program.Scripts.Infrastructures.Factories.GameUser;
using Program.Scripts.Infrastructures.Factories.Item;

using UI.Scripts.PageTransitions.Battle;

using UniRx;
using Unit = UniRx.Unit;
using ChapterID = Program.Scripts.Domains.World.Chapter.ID;
using QuestID = Program.Scripts.Domains.Quest.ID;
using GameUserID = Program.Scripts.Domains.GameUser.ID;
using DropItem = App.Models.DropItem;

namespace Program.Scripts.Domains.Battle
{
    public class BattleRepository : IBattleRepository
    {
        /// <summary>
        /// Quest routes. String.Format fills each {0} placeholder with a ProgressID value, so
        /// progress 42 continues at "/battles/42/continue".
        /// </summary>
        private const string BATTLE_BEGIN_END_POINT = "/battles";
        private const string BATTLE_RESULT_END_POINT = "/battles/{0}";
        private const string BATTLE_CONTINUE_END_POINT = "/battles/{0}/continue";
        private const string BATTLE_CONSUME_END_POINT = "/battles/{0}/consume";

        /// <summary>
        /// Arena match and bout routes. Matches have a consume route keyed by progress ID but no
        /// continue route.
        /// </summary>
        private const string API_BEGIN_ARENA_BATTLE = "/matches";
        private const string API_CONSUME_ARENA_BATTLE = "/matches/{0}/consume";
        private const string API_BEGIN_BOUT_BATTLE = "/bouts";

        private readonly IApiClient _apiClient;

        public BattleRepository(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public IObservable<QuestBattleData> PostQuestBattleData(ChapterID chapterId, QuestID questId, PartySlot partySlot, GameUserID supportUserId)
        {
            var param = new BeginBattleParameter()
                        {
                            chapterId = chapterId.Value,
                            questId = questId.Value,
                            slotNumber = partySlot.Value
                        };
            
            // Three-way mapping of the support user: no ID object sends 0, an ID whose value is 0
            // sends -1, and any other ID sends its own value, so a 0 value and a missing supporter
            // reach the server as different numbers.
            if ( supportUserId == null )
            {
                param.supportUserId = 0;
            }
            else if ( supportUserId.Value == 0 )
            {
                param.supportUserId = -1;
            }
            else
            {
                param.supportUserId = supportUserId.Value;
            }
            
            List<ProtoBuf.IExtensible> body =
                new List<ProtoBuf.IExtensible>
                {
                    param
                };
            
            // 412 Precondition Failed is passed to the client with the request. Each reply list is
            // cast to BeginBattleResult items, and an element of another type throws
            // InvalidCastException once it is enumerated.
            return _apiClient.Post( BATTLE_BEGIN_END_POINT, body, new[] { HttpStatusCode.PreconditionFailed } )
                             .Select( (List<ProtoBuf.IExtensible> protobufs) => MakeBattleInitializeData( protobufs.Cast<BeginBattleResult>() ) );
        }

        private QuestBattleData MakeBattleInitializeData(IEnumerable<BeginBattleResult> protobufs)
        {
            return QuestBattleDataFactory.Make( protobufs );
        }

        public IObservable<EndQuestResult> NotifyQuestBattleResult(ProgressID progressId, PveBattleTransitObject transitObject, BattleResultUpData resultUpData)
        {
            // The battle result is sent as its lower-cased enum name. clearWithSupportUser is true
            // only when a supporter is present and its GameUser differs, by the != operator, from
            // MyData.GameUser.
            var param = new EndBattleParameter()
            {
                battleResult = resultUpData.Result.ToString().ToLower(),
                battleStatistics = new App.Models.BattleStatistics()
                {
                        clearTurn = resultUpData.ClearTurns,
                        playerOracleAssistCount = resultUpData.OracleAssistCount,
                        largestDamageOnce = resultUpData.LargestDamageOnce,
                        userUnitsDeadCount = resultUpData.DeadCount
                    
                },
                partyID = (uint) transitObject.PartyID.Value,
                acquiredDropGolds = resultUpData.AcquiredDropGolds,
                clearWithSupportUser = transitObject.Supporter != null && transitObject.Supporter.GameUser != MyData.MyData.GameUser,
            };
            // Each drop becomes an App.Models.DropItem whose goods type is a lower-cased enum
            // name, so the server receives type strings rather than enum numbers.
            List<DropItem> dropItems = resultUpData.DropItems.Select(x => new DropItem()
            {
                type = x.GoodsType.ToString().ToLower(),
                id = x.ID,
                count = x.Count
            }).ToList();
            param.dropItemList.AddRange( dropItems );

            List<ProtoBuf.IExtensible> body =
                new List<ProtoBuf.IExtensible>
                {
                    param
                };

            // FirstOrDefault ends the observable after the first mapped result, or emits null if
            // the request completes without a reply.
            return _apiClient.Post(String.Format(BATTLE_RESULT_END_POINT, progressId.Value), body)
                             .Select(( List<ProtoBuf.IExtensible> protobufs ) 
                                         => MakeBattleResultData( protobufs.Cast<EndBattleResult>() ) )
                             .FirstOrDefault();
        }

        private EndQuestResult MakeBattleResultData(IEnumerable<EndBattleResult> protobufs)
        {
            return EndQuestResultFactory.Make( protobufs );
        }

        /// <summary>
        /// Returns the server's continue count. MakeContinueCount reads only the first reply
        /// element and throws InvalidOperationException on an empty reply.
        /// </summary>
        public IObservable<int> ContinueQuestBattle(ProgressID progressId)
        {
            return _apiClient.Post(String.Format(BATTLE_CONTINUE_END_POINT, progressId.Value))
                             .Select( (List<ProtoBuf.IExtensible> protobufs) => MakeContinueCount( protobufs.Cast<ContinueResult>() ) );
        }

        /// <summary>
        /// Both consume calls post with no body and discard the reply payload, emitting Unit so
        /// callers only see success or error.
        /// </summary>
        public IObservable<Unit> ConsumeBattleRequired(ProgressID progressId)
        {
            return _apiClient.Post(String.Format(BATTLE_CONSUME_END_POINT, progressId.Value)).AsUnitObservable();
        }

        public IObservable<Unit> ConsumeMatchRequired(ProgressID progressId)
        {
            return _apiClient.Post(String.Format(API_CONSUME_ARENA_BATTLE, progressId.Value)).AsUnitObservable();
        }
        
        private int MakeContinueCount(IEnumerable<ContinueResult> protobufs)
        {
            return (int) protobufs.First().continueCount;
        }

        /// <summary>
        /// Unlike the quest methods, this returns the reply unparsed, so the caller must pick out
        /// and cast the match result itself.
        /// </summary>
        public IObservable<List<ProtoBuf.IExtensible>> BeginMatch(bool isForce, PartySlot slotNumber)
        {
            var beginMatchParam = new BeginMatchParameter()
            {
                force = isForce,
                slotNumber = slotNumber.Value
            };

            var body = new List<ProtoBuf.IExtensible>()
            {
                beginMatchParam
            };
            
            return _apiClient.Post(API_BEGIN_ARENA_BATTLE, body);
        }
        
        /// <summary>
        /// The rival party ID is sent in the parameter's friendPartyID field, and the reply is also
        /// returned unparsed.
        /// </summary>
        public IObservable<List<ProtoBuf.IExtensible>> BeginBout(int playerPartyID, int rivalPartyID)
        {
            var beginMatchParam = new BeginBoutParameter()
            {
                playerPartyID = playerPartyID,
                friendPartyID = rivalPartyID,
            };

            var body = new List<ProtoBuf.IExtensible>()
            {
                beginMatchParam
            };

            return _apiClient.Post(API_BEGIN_BOUT_BATTLE, body);
        }
    }
}
