/*
 * Serves mission lists and reward claims, and caches event mission lists per event using a dirty
 * flag. WatchEventMissionList fetches when a list is missing or any mission in it is dirty. It
 * then streams the cached list, followed by later updates from a per-event subject. Claiming event
 * rewards marks the cached list dirty, so the next watch fetches again. Both dictionaries share
 * one string key built from the event type and ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Missions;
using Program.Scripts.Domains.Present;
using UniRx;
using Vexe.Runtime.Extensions;

namespace Program.Scripts.Components.Missions {
    public partial class MissionComponent {
        private static MissionComponent _instance;
        /// <summary>
        /// Cached event mission lists by key; a single dirty mission is enough to refetch its whole
        /// list.
        /// </summary>
        private IDictionary<string, IList<Mission>> _eventMissions;
        private IDictionary<string, ISubject<IList<Mission>>> _eventMissionSubjects;
        private IMissionDataStore _datastore;
        private IMissionReceivingRewardCommand _command;

        MissionComponent(IMissionDataStore datastore, IMissionReceivingRewardCommand command) {
            _datastore = datastore;
            _command = command;

            _eventMissions = new Dictionary<string, IList<Mission>>();
            _eventMissionSubjects = new Dictionary<string, ISubject<IList<Mission>>>();
        }
        
        public static MissionComponent Instance {
            get {
                if (_instance == null) {
                    _instance = new MissionComponent(MissionDataStore.GetInstance(), MissionReceivingRewardCommand.GetInstance());
                }
                return _instance;
            }
        }

        public IObservable<List<Mission>> GetMissionList() {
            return _datastore.GetMissionList();
        }
        
        public IObservable<ReceivePresentResult> ReceivingReward(MissionType type, List<Domains.Missions.ID> IDs) {
            return _command.ReceivingReward(type, IDs);
        }

        public IObservable<ReceivePresentResult> ReceiveEventReward(EventType eventType, Domains.Event.ID eventID, List<Domains.Missions.ID> IDs) {
            // The flag is set when this method is called, before the request runs, so the next
            // watch refetches whether or not the claim succeeds.
            FlagEventMissionListAsDirty(eventType, eventID);
            return _datastore.ReceiveEventReward(eventType, eventID, IDs);
        }
        
        public IObservable<IList<Mission>> WatchEventMissionList(EventType eventType, Domains.Event.ID eventID) {
            var cacheKey = CreateEventMissionCacheKey(eventType, eventID);
            
            // Example: with no cache entry the first step yields true, and the || means the
            // indexer is never read. With an entry whose missions are all clean, it yields false
            // and nothing is fetched. After either path, both the cached list and the subject for
            // this key must exist, or the indexers throw.
            return Observable.Return(!_eventMissions.ContainsKey(cacheKey))
                .Select(dirty => dirty || _eventMissions[cacheKey].Any(mission => mission.Dirty))
                .SelectMany(dirty => dirty ? RefreshEventMissionList(eventType, eventID) : Observable.ReturnUnit())
                .SelectMany(_ => _eventMissionSubjects[cacheKey].StartWith(_eventMissions[cacheKey]));
        }
        
        /// <summary>
        /// フラグが立っているMissionListは次回取得時に再度最新の状態を取得するようにする
        /// </summary>
        public void FlagEventMissionListAsDirty(EventType eventType, Domains.Event.ID eventID) {
            var cacheKey = CreateEventMissionCacheKey(eventType, eventID);
            if (!_eventMissions.ContainsKey(cacheKey)) return;
            _eventMissions[cacheKey].Foreach(mission => mission.Dirty = true);
        }
        
        string CreateEventMissionCacheKey(EventType eventType, Domains.Event.ID eventID) {
            return eventType.ToString() + eventID.Value;
        }
    }
}
