/*
 * Fetches the currently open event list and emits each EventOpenInfo as a separate item.
 */
using System.Collections.Generic;
using App.Models;
using Program.Scripts.Components.Communication;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Infrastructures.Http
{
    public class EventHttp
    {
        private const string EVENTS_IN_PROGRESS_ENDPOINT = "/event/openlist";
        private IApiClient _client;

        public EventHttp(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<EventOpenInfo> GetEventsInProgress()
        {
            // The reply list is flattened and each item is cast to EventOpenList, where any other
            // type errors the stream. Each info list is then flattened again, so two lists of
            // three infos emit six values.
            return _client
                .Get(EVENTS_IN_PROGRESS_ENDPOINT)
                .SelectMany(((List<IExtensible> responseList) => responseList.ToObservable()))
                .Cast<IExtensible, EventOpenList>()
                .Select(eventOpenList => eventOpenList.info)
                .SelectMany((List<EventOpenInfo> eventOpenInfos) => eventOpenInfos.ToObservable());
        }
    }
}
