/*
 * Fetches the info for a limited quest and unlocks its quests, given an event ID, and emits each
 * message of the reply cast to the expected model.
 */
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Event;
using ProtoBuf;
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.EventLimitedQuest
{
    public class EventLimitedQuestHttp
    {
        private const string GET_INFO_ENDPOINT = "/event/limited_quest/{0}/info";
        private const string UNLOCK_ENDPOINT = "/event/limited_quest/{0}/open_quest";

        public EventLimitedQuestHttp()
        {
        }

        public IObservable<App.Models.EventLimitedQuest> GetEventLimitedQuest(ID eventID)
        {
            // Uses the shared ApiClient.GetInstance() rather than an injected client and reads the
            // info with a Post. Every reply element is emitted and cast, so a message of another
            // type ends the stream with an error.
            return ApiClient
                .GetInstance()
                .Post(string.Format(GET_INFO_ENDPOINT, eventID.Value))
                .SelectMany((List<IExtensible> responseList) => responseList.ToObservable())
                .Cast<IExtensible, App.Models.EventLimitedQuest>();
        }

        public IObservable<App.Models.EventLimitedQuestOpenQuest> UnlockLimitedQuests(ID eventID)
        {
            // Unlocking is a Put with the event ID in the path and no body. Like the info call, it
            // does not stop after one reply.
            return ApiClient
                .GetInstance()
                .Put(string.Format(UNLOCK_ENDPOINT, eventID.Value))
                .SelectMany((List<IExtensible> responseList) => responseList.ToObservable())
                .Cast<IExtensible, App.Models.EventLimitedQuestOpenQuest>();
        }
    }
}
