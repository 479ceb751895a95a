/*
 * Arena calls for information, status, ranking, rewards and matches; claiming a reward takes an
 * int reward ID.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Battle;

namespace Program.Scripts.Infrastructures.Http.Arena
{
    public interface IArenaHttp
    {
        IObservable<Domains.Arena.Arena> GetInformation();

        IObservable<ArenaParsonalModel> GetArenaStatus();
        
        IObservable<ArenaMainRankingModel> GetArenaRanking();

        IObservable<IEnumerable<IArenaRewardModel>> GetArenaReward();

        IObservable<IArenaRewardModel> ClaimArenaReward(int rewardID);
        
        IObservable<IArenaMasterRewardModel> GetArenaMasterReward();

        IObservable<ProgressID> GetMatches();

        /// <summary>
        /// Takes the ProgressID type that GetMatches emits, plus a ResultType, and returns an
        /// EndBattleResultModel.
        /// </summary>
        IObservable<EndBattleResultModel> EndMatch(ProgressID matchID, ResultType result);
    }
}
