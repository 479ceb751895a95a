/*
 * Keeps the list of events in progress as a cached field plus a subject that watchers subscribe
 * to. WatchEventsInProgress fetches first when nothing is cached, then emits the cached list
 * followed by whatever the subject publishes. RefreshEventsInProgress fetches whether or not a
 * list is cached.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Event;
using UniRx;
using Program.Scripts.Domains.EventLimitedQuest;

namespace Program.Scripts.Components.Event
{
    public partial class EventComponent
    {
        private static EventComponent _instance= null;

        public static EventComponent Instance
        {
            get
            {
                return _instance != null ? _instance : (_instance = new EventComponent());
            }
        }

        public EventComponent() {
        }

        IList<Domains.Event.Event> _eventsInProgress;
        ISubject<IList<Domains.Event.Event>> _eventsInProgressSubject = new Subject<IList<Domains.Event.Event>>();

        public IObservable<Unit> RefreshEventsInProgress()
        {
            return FetchEventsInProgress();
        }

        public IObservable<IList<Domains.Event.Event>> WatchEventsInProgress()
        {
            // Return captures the field's value when this method is called, while StartWith reads
            // the field again after any fetch has emitted, so the first value a watcher gets is
            // the field as it stands at that point.
            return Observable
                .Return(_eventsInProgress)
                .SelectMany(events => events == null ? FetchEventsInProgress() : Observable.ReturnUnit())
                .SelectMany(_ => _eventsInProgressSubject.StartWith(_eventsInProgress));
        }

        void OnNextEventsInProgress(IList<Domains.Event.Event> events)
        {
            _eventsInProgress = events;
        }
    }
}
