/*
 * Fetches mission lists and claims mission rewards over an API client, for both regular and event
 * missions. Each public method builds an endpoint path, sends a GET or POST and maps the protobuf
 * messages in the reply to domain objects through MissionFactory or ReceivePresentResultFactory.
 * Event paths combine the event type, turned into snake case, with the event ID. Reward claims
 * post a single MissionReceiveRewardParameter listing the mission IDs. Only the first message of
 * each reply is used.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Event;
using Program.Scripts.Domains.Present;
using UniRx;
using ReceivePresentResult = Program.Scripts.Domains.Present.ReceivePresentResult;

namespace Program.Scripts.Domains.Missions
{
    public class MissionRepository : IMissionRepository
    {
        private const string MISSION_END_POINT = "/missions";
        private const string MISSION_REWARDS_END_POINT = "/missions/{0}/receive";
        private const string EVENT_MISSION_END_POINT = "/missions/event/{0}/{1}";
        private const string EVENT_MISSION_REWARDS_END_POINT = "/missions/event/{0}/{1}/receive";

        private IApiClient _client;

        public MissionRepository(IApiClient apiClient)
        {
            _client = apiClient;
        }

        public IObservable<List<Mission>> GetMissionList()
        {
            return _client.Get(MISSION_END_POINT)
                .Select(MakeByProtobufsMissionList);
        }

        public IObservable<List<Mission>> GetEventMissionList(EventType eventType, Event.ID eventID) 
        {
            // The path is the event type in snake case plus the event ID's numeric value, so a
            // value named FooBar with ID 7 gives "/missions/event/foo_bar/7".
            var path = string.Format(EVENT_MISSION_END_POINT, EventTypeToSnakeCase(eventType), eventID.Value.ToString());
            // SelectMany flattens the reply into single messages and First keeps the first one, so
            // an empty reply ends the stream with an error instead of an empty list.
            return _client.Get(path)
                .SelectMany(data => data.ToObservable())
                .First()
                .Cast<ProtoBuf.IExtensible, EventMissionList>()
                .Select(MissionFactory.MakeEventList);
        }

        /// <summary>
        /// The mission type picks the path segment through GetMissionTypeName, and the body is one
        /// parameter message carrying all given IDs.
        /// </summary>
        public IObservable<ReceivePresentResult> ReceivingReward(MissionType type, List<ID> IDs)
        {
            var protobuf = new List<ProtoBuf.IExtensible>
            {
                MakeReceiveParameters(IDs)
            };
            return _client.Post(
                string.Format(MISSION_REWARDS_END_POINT, GetMissionTypeName(type)),
                protobuf
            ).Select(MakeByProtobufsReward);
        }

        public IObservable<ReceivePresentResult> ReceiveEventReward(EventType eventType, Event.ID eventID, List<ID> IDs)
        {
            var path = string.Format(EVENT_MISSION_REWARDS_END_POINT, EventTypeToSnakeCase(eventType), eventID.Value.ToString());
            var protobuf = new List<ProtoBuf.IExtensible>
            {
                MakeReceiveParameters(IDs)
            };
            return _client.Post(path, protobuf).Select(MakeByProtobufsReward);
        }

        /// <summary>
        /// Copies each ID's Value into missionIds in list order; an empty list produces a parameter
        /// with no IDs.
        /// </summary>
        private MissionReceiveRewardParameter MakeReceiveParameters(List<ID> missionIDs)
        {
            var parameters = new MissionReceiveRewardParameter();
            foreach (var missionID in missionIDs)
            {
                parameters.missionIds.Add(missionID.Value);
            }
            return parameters;
        }

        /// <summary>
        /// An empty reply becomes an empty list; otherwise only the first message is cast to
        /// MissionList, and LINQ Cast throws if it is another type.
        /// </summary>
        private List<Mission> MakeByProtobufsMissionList(IList<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count < 1) 
            {
                return new List<Mission>();    
            }
            return protobufs
                .Cast<MissionList>()
                .Select(MissionFactory.MakeList)
                .First();
        }

        /// <summary>
        /// An empty reply yields null, so callers of both reward methods must handle a null result.
        /// </summary>
        private ReceivePresentResult MakeByProtobufsReward(IList<ProtoBuf.IExtensible> protobufs)
        {
            if (protobufs.Count < 1) 
            {
                return null;
            }
            return protobufs
                .Cast<App.Models.ReceivePresentResult>()
                .Select(ReceivePresentResultFactory.Make)
                .First();
        }

        /// <summary>
        /// Mission types not listed here fall back to the "daily" segment.
        /// </summary>
        private string GetMissionTypeName(MissionType type)
        {
            switch (type)
            {
                case MissionType.Daily :
                    return "daily";
                case MissionType.Weekly :
                    return "weekly";
                case MissionType.EventDaily :
                    return "event_daily";
                case MissionType.CumulativeEvent :
                    return "event";
                case MissionType.Beginner:
                    return "beginner";
                default :
                    return "daily";
            }
        }

        private string EventTypeToSnakeCase(EventType eventType)
        {
            // Each capital letter becomes an underscore plus its lowercase form and Substring
            // drops the leading underscore: "FooBar" → "_foo_bar" → "foo_bar".
            return Regex.Replace(eventType.ToString(), "[A-Z]", m => "_" + m.ToString().ToLower()).Substring(1);
        }
    }
}
