/*
 * Fetches the events in progress over HTTP and maps each model to an Event.
 */
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Http;
using UniRx;

namespace Program.Scripts.Domains.Event
{
    public class EventRepository
    {
        static EventRepository _instance;
        private EventHttp _http;
        
        public EventRepository(EventHttp eventHttp)
        {
            // Each construction overwrites the shared instance, so Instance returns the most
            // recently constructed repository.
            _instance = this;
            _http = eventHttp;
        }

        /// <summary>
        /// Builds a default repository over the shared API client only when none exists yet.
        /// </summary>
        public static EventRepository Instance =>
            _instance ?? new EventRepository(new EventHttp(ApiClient.GetInstance()));

        public IObservable<Event> GetEventsInProgress()
        {
            return _http.GetEventsInProgress().Select(model => new Event(model));
        }
    }
}
