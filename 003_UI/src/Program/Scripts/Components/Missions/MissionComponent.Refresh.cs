/*
 * Fetches one event's missions from the datastore and, as a side effect, stores them in the
 * per-event cache and emits them on that event's subject. The subject is created on first use. The
 * caller only sees completion as Unit. Nothing is read or cached until the returned observable is
 * subscribed.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Missions;
using UniRx;

namespace Program.Scripts.Components.Missions {
    public partial class MissionComponent {
        /// <summary>
        /// Reads one event's missions into the cache and pushes them to that event's watchers.
        /// </summary>
        public IObservable<Unit> RefreshEventMissionList(EventType eventType, Domains.Event.ID eventID) {
            var cacheKey = CreateEventMissionCacheKey(eventType, eventID);
            return _datastore.GetEventMissionList(eventType, eventID)
                .Do(missions => {
                    _eventMissions[cacheKey] = missions;
                    // The subject is created when missing, so the OnNext below always has a
                    // target. Entries are never removed here.
                    if (!_eventMissionSubjects.ContainsKey(cacheKey)) {
                        _eventMissionSubjects[cacheKey] = new Subject<IList<Mission>>();
                    }
                    _eventMissionSubjects[cacheKey].OnNext(missions);
                })
                .AsUnitObservable();
        }
    }
}
