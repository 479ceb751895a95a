using System.Collections.Generic;
using Program.Scripts.Domains.Event;
using UniRx;

namespace Program.Scripts.Components.Event
{
    public partial class EventComponent
    {
        /// <summary>
        /// Reads the running events into the cache and pushes the list to the watchers.
        /// </summary>
        private IObservable<Unit> FetchEventsInProgress()
        {
            return EventRepository.Instance.GetEventsInProgress()
                .ToList()
                .Do(events =>
                {
                    OnNextEventsInProgress(events);
                    _eventsInProgressSubject.OnNext(events);
                })
                .AsUnitObservable();
        }
    }
}
