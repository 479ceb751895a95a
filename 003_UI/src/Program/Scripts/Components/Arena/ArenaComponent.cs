/*
 * Lazily created singleton that gives one entry point to arena operations by forwarding each call
 * to the arena repository. The first read of Instance builds it with
 * ArenaRepository.GetInstance(), and later reads reuse it. Every method returns the repository's
 * observable as is, so timing, caching and errors belong to the repository. ClearArenaStatusCache
 * is the one call that returns nothing; it passes the cache reset through so that a later
 * GetArenaStatus can fetch fresh data.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Arena;
using Program.Scripts.Domains.Battle;
using UniRx;

namespace Program.Scripts.Components.Arena
{
    public class ArenaComponent
    {
        private static ArenaComponent _instance;
        private readonly IArenaRepository _repository;

        private ArenaComponent(IArenaRepository repository)
        {
            _repository = repository;
        }
        
        public static ArenaComponent Instance
        {
            get
            {
                // Created on first access without locking; all later callers share the one
                // repository.
                if (_instance != null) return _instance;
                _instance = new ArenaComponent(ArenaRepository.GetInstance());
                return _instance;
            }
        }

        public IObservable<Domains.Arena.Arena> GetInformation()
        {
            return _repository.GetInformation();
        }
        
        public IObservable<ArenaParsonalModel> GetArenaStatus()
        {
            return _repository.GetArenaStatus();
        }

        public IObservable<ArenaMainRankingModel> GetArenaRanking()
        {
            return _repository.GetArenaRanking();
        }
        
        public IObservable<IEnumerable<IArenaRewardModel>> GetArenaReward()
        {
            return _repository.GetArenaReward();
        }
        
        public IObservable<IArenaMasterRewardModel> GetArenaMasterReward()
        {
            return _repository.GetArenaMasterReward();
        }

        public IObservable<ProgressID> GetMatches()
        {
            return _repository.GetMatches();
        }

        /// <summary>
        /// Reports the outcome of a match, identified by its ProgressID from GetMatches, and yields
        /// the battle result model from the repository.
        /// </summary>
        public IObservable<EndBattleResultModel> EndMatch(ProgressID matchID, ResultType result)
        {
            return _repository.EndMatch(matchID, result);
        }
        
        public IObservable<IArenaRewardModel> ClaimArenaReward(int rewardID)
        {
            return _repository.ClaimArenaReward(rewardID);
        }
        
        public void ClearArenaStatusCache()
        {
            _repository.ClearArenaStatusCache();
        }
    }
}
