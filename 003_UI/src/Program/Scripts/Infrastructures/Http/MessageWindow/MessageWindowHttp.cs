/*
 * Fetches the current user's messages as MessageGroup lists and marks a message group as read with
 * a PUT whose reply content is discarded.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.MessageWindow;
using Program.Scripts.Infrastructures.Factories.MessageWindow;
using ProtoBuf;
using UniRx;
using Unit = UniRx.Unit;
using UnityEngine;

namespace Program.Scripts.Infrastructures.Http.MessageWindow
{
    public class MessageWindowHttp : IMessageWindowHttp
    {
        const string GET_PATH = "/users/myself/messages";
        const string READ_MESSAGE = "/users/myself/messages/{0}";
        readonly IApiClient _apiClient;
    
        public MessageWindowHttp(
            IApiClient apiClient
        )
        {
            _apiClient = apiClient;
        }
    
        public IObservable<List<MessageGroup>> GetMessages()
        {
            return _apiClient.Get(GET_PATH)
                .Select(this.MakeMessagesFromProtobufs);
        }
        
        private List<MessageGroup> MakeMessagesFromProtobufs(List<IExtensible> protobufs)
        {
            // An empty reply gives null, not an empty list, so callers must handle null; otherwise
            // every element is cast to MyPageMessages and converted, one group per element.
            if (protobufs.Count <= 0)
            {
                return null;
            }

            return protobufs.Cast<MyPageMessages>().Select(MessageWindowFactory.Make).ToList();
        }

        public IObservable<Unit> ReadMessage(uint messageGroupId)
        {
            // messageGroupId 7 gives "/users/myself/messages/7".
            var endpoint = string.Format(READ_MESSAGE, messageGroupId);
            return _apiClient.Put(endpoint)
                .Select(_ => Unit.Default).First();
        }
    }
}
