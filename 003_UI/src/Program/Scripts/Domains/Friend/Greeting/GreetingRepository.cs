/*
 * Sends, receives and queries friend greetings through the API client and turns the protobuf
 * replies into domain objects. SendGreeting and ReceiveGreeting wrap the friend ids in one request
 * parameter, post it, and map the reply through MakeByProtobufs. GetGreetingStatus issues a GET
 * and maps the reply through MakeGreetingStatusByProtobufs.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Components.Communication;
using Program.Scripts.Infrastructures.Factories.Friend.Greeting;
using ProtoBuf;
using UniRx;

namespace Program.Scripts.Domains.Friend.Greeting
{
    public class GreetingRepository : IGreetingRepository
    {
        private IApiClient _client;
        private const string SEND_GREETING_END_POINT = "/friend_greetings/send";
        private const string RECEIV_GREETING_END_POINT = "/friend_greetings/receive";
        private const string GREETING_STATUS_END_POINT = "/friend_greetings/status";

        public GreetingRepository(IApiClient client)
        {
            _client = client;
        }

        public IObservable<GreetingResult> SendGreeting(int[] friendIds)
        {
            var param = new App.Models.FriendGreetingParameter();
            // Every id is appended to the parameter's repeated friend_id list, so an empty array
            // posts a parameter with no ids.
            param.friend_id.AddRange(friendIds);
            var postData = new List<IExtensible> { param };
            return _client.Post(SEND_GREETING_END_POINT, postData).Select(MakeByProtobufs);
        }

        public IObservable<GreetingResult> ReceiveGreeting(int[] friendIds)
        {
            var param = new App.Models.FriendGreetingReceiveParameter();
            param.friend_id.AddRange(friendIds);
            var postData = new List<IExtensible> { param };
            return _client.Post(RECEIV_GREETING_END_POINT, postData).Select(MakeByProtobufs);
        }

        private GreetingResult MakeByProtobufs(IList<IExtensible> protobufs)
        {
            // An empty reply becomes a result with zero AP, zero successes and IsSuccess false;
            // its Error has code 0, so its Type falls through to Unknown. Otherwise only the first
            // message is used, and it must be a GreetingResult or the cast throws.
            return protobufs.Count < 1 ?
                new GreetingResult(0, 0, 0 ,false) :
                protobufs.Cast<App.Models.GreetingResult>().Select(GreetingResultFactory.Make).First();
        }

        public IObservable<GreetingStatus> GetGreetingStatus()
        {
            return _client.Get(GREETING_STATUS_END_POINT).Select(MakeGreetingStatusByProtobufs);
        }
        
        private GreetingStatus MakeGreetingStatusByProtobufs(IList<IExtensible> protobufs)
        {
            // There is no empty check here, so First throws when the reply holds no messages.
            return protobufs.Cast<App.Models.GreetingStatus>().Select(GreetingStatusFactory.Make).First();
        }
    }
}
