/*
 * Holds two cached values in memory, an arena status model and a master reward model. Each Add
 * method replaces its value whole, and each Get method hands it out through an observable that
 * emits it once. The constructor subscribes to CacheCleaner for ArenaStatusCacheCleaner events, so
 * any matching Clean call empties the status slot; the reward slot has no such hook.
 */
using UniRx;
using Program.Scripts.Infrastructures.Caches.Common;
using Program.Scripts.Domains.Arena;

namespace Program.Scripts.Infrastructures.Caches.Arena
{
    public class ArenaCache
    {
        ArenaParsonalModel _arenaStatusCache;
        IArenaMasterRewardModel _arenaMasterRewardModel;

        public ArenaCache()
        {
            CacheCleaner.Observable<ArenaStatusCacheCleaner>().Subscribe(_ => ClearArenaStatusCache());
            _arenaStatusCache = null;
        }

        public bool HasArenaStatusCache()
        {
            return _arenaStatusCache != null;
        }

        public void AddArenaStatusCache(ArenaParsonalModel arenaStatus)
        {
            ClearArenaStatusCache();
            _arenaStatusCache = arenaStatus;
        }

        public IObservable<ArenaParsonalModel> GetArenaStatusCache()
        {
            // Observable.Return captures the field at call time; if nothing is cached, subscribers
            // receive null rather than an empty stream.
            return Observable.Return(_arenaStatusCache);
        }

        public bool HasArenaMasterRewardCache()
        {
            return _arenaMasterRewardModel != null;
        }

        public void AddArenaMasterRewardCache(IArenaMasterRewardModel arenaMasterRewardModel)
        {
            ClearArenaMasterRewardCache();
            _arenaMasterRewardModel = arenaMasterRewardModel;
        }

        public IObservable<IArenaMasterRewardModel> GetArenaMasterRewardCache()
        {
            return Observable.Return(_arenaMasterRewardModel);
        }

        void ClearArenaMasterRewardCache()
        {
            _arenaMasterRewardModel = null; 
        }

        public void ClearArenaStatusCache()
        {
            _arenaStatusCache = null;
        }
    }
}
