/*
 * Fetches limited-quest event data over HTTP and converts it to EventLimitedQuestInfo through the
 * factory; unlock requests pass through unconverted.
 */
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Event;
using Program.Scripts.Infrastructures.Factories.EventLimitedQuest;
using Program.Scripts.Infrastructures.Http.EventLimitedQuest;
using UniRx;

namespace Program.Scripts.Domains.EventLimitedQuest
{
    public class EventLimitedQuestRepository
    {
        private EventLimitedQuestHttp _http;
        private EventLimitedQuestFactory _factory;

        /// <summary>
        /// Each repository owns its own HTTP client and factory.
        /// </summary>
        public EventLimitedQuestRepository()
        {
            _http = new EventLimitedQuestHttp();
            _factory = new EventLimitedQuestFactory();
        }

        public IObservable<EventLimitedQuestInfo> GetEventLimitedQuest(ID eventID)
        {
            return _http.GetEventLimitedQuest(eventID)
                .Select(_factory.Make);
        }

        /// <summary>
        /// Returns the raw unlock model, the type UpdateByLimitedQuestUnlockResult takes to refresh
        /// an existing info.
        /// </summary>
        public IObservable<EventLimitedQuestOpenQuest> UnlockLimitedQuests(ID eventID)
        {
            return _http.UnlockLimitedQuests(eventID);
        }
    }
}
