/*
 * Gives the arena screens one shared entry point for every arena server call. GetInstance builds
 * the chain ApiClient, ArenaHttp, ArenaLoader once and keeps the result in a static field. Every
 * public method then forwards to that loader unchanged and returns its observable. Clearing the
 * status cache is likewise just passed down to the loader.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Infrastructures.Http.Arena;
using System.Collections.Generic;
using Program.Scripts.Infrastructures.Loaders.Arena;
using UniRx;

namespace Program.Scripts.Domains.Arena
{
    public class ArenaRepository : IArenaRepository
    {
        private static ArenaRepository _instance;
        private readonly ArenaLoader _arenaLoader;

        /// <summary>
        /// Private, so GetInstance is the only way to get a repository and its loader.
        /// </summary>
        private ArenaRepository(ArenaLoader arenaLoader)
        {
            _arenaLoader = arenaLoader;
        }

        public static ArenaRepository GetInstance()
        {
            // After the first call, every call returns the same instance and its loader, so loader
            // state is shared by all callers.
            if (_instance != null)
            {
                return _instance;
            }

            var arenaHttp = new ArenaHttp(ApiClient.GetInstance());
            var arenaLoader = new ArenaLoader(arenaHttp);
            _instance = new ArenaRepository(arenaLoader);

            return _instance;
        }

        public IObservable<Arena> GetInformation()
        {
            return _arenaLoader.GetInformation();
        }

        public IObservable<ArenaParsonalModel> GetArenaStatus()
        {
            return _arenaLoader.GetArenaStatus();
        }


        public IObservable<ArenaMainRankingModel> GetArenaRanking()
        {
            return _arenaLoader.GetArenaRanking();
        }

        public IObservable<IEnumerable<IArenaRewardModel>> GetArenaReward()
        {
            return _arenaLoader.GetArenaReward();
        }
        public IObservable<IArenaMasterRewardModel> GetArenaMasterReward()
        {
            return _arenaLoader.GetArenaMasterReward();
        }

        public IObservable<ProgressID> GetMatches()
        {
            return _arenaLoader.GetMatches();
        }

        /// <summary>
        /// Forwards the match ID from GetMatches together with the player's result; the returned
        /// model carries before and after ranks or an Error.
        /// </summary>
        public IObservable<EndBattleResultModel> EndMatch(ProgressID matchID, ResultType result)
        {
            return _arenaLoader.EndMatch(matchID, result);
        }

        public  IObservable<IArenaRewardModel> ClaimArenaReward(int rewardID)
        {
            return _arenaLoader.ClaimArenaReward(rewardID);
        }

        public void ClearArenaStatusCache()
        {
            _arenaLoader.ClearArenaStatusCache();
        }
    }
}
