/*
 * Passes arena requests through to IArenaHttp, except for the master reward. That reward is kept
 * in an ArenaCache created by this loader, so after one successful fetch later calls are answered
 * from memory. Cached entries last only as long as this instance.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Battle;
using Program.Scripts.Infrastructures.Caches.Arena;
using Program.Scripts.Infrastructures.Http.Arena;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Arena
{
    public class ArenaLoader
    {
        /// <summary>
        /// The cache is created per loader rather than injected, so two ArenaLoader instances never
        /// share entries.
        /// </summary>
        private readonly ArenaCache _cache;
        private readonly IArenaHttp _arenaHttp;

        public ArenaLoader(IArenaHttp http)
        {
            this._cache = new ArenaCache();
            this._arenaHttp = http;
        }

        public IObservable<Domains.Arena.Arena> GetInformation()
        {
            return this._arenaHttp.GetInformation();
        }

        public IObservable<ArenaParsonalModel> GetArenaStatus()
        {
            return this._arenaHttp.GetArenaStatus();
        }

        public IObservable<ArenaMainRankingModel> GetArenaRanking()
        {
            return this._arenaHttp.GetArenaRanking();
        }

        public IObservable<IEnumerable<IArenaRewardModel>> GetArenaReward()
        {
            return this._arenaHttp.GetArenaReward();
        }

        public IObservable<IArenaMasterRewardModel> GetArenaMasterReward()
        {
            // The check runs when the method is called, not when the result is subscribed. A
            // second call made before the first fetch has emitted still goes to the server.
            if (this._cache.HasArenaMasterRewardCache())
            {
                return this._cache.GetArenaMasterRewardCache();
            }
            else
            {
                return this._arenaHttp.GetArenaMasterReward()
                    .Do(model => this._cache.AddArenaMasterRewardCache(model));
            }
        }

        public IObservable<ProgressID> GetMatches()
        {
            return this._arenaHttp.GetMatches();
        }

        public IObservable<EndBattleResultModel> EndMatch(ProgressID matchID, ResultType result)
        {
            return this._arenaHttp.EndMatch(matchID, result);
        }

        public IObservable<IArenaRewardModel> ClaimArenaReward(int rewardID)
        {
            return this._arenaHttp.ClaimArenaReward(rewardID);
        }

        public void ClearArenaStatusCache()
        {
            this._cache.ClearArenaStatusCache();
        }
    }
}
