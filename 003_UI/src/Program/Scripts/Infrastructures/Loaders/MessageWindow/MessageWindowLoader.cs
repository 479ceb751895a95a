/*
 * Forwards message window calls to the IMessageWindowHttp passed in. GetMessages fetches all
 * message groups, and ReadMessage sends one group's uint ID and yields only a UniRx Unit.
 */
using Program.Scripts.Domains.MessageWindow;
using Program.Scripts.Infrastructures.Http.MessageWindow;
using System.Collections.Generic;
using UniRx;
using Unit = UniRx.Unit;

namespace Program.Scripts.Infrastructures.Loaders.MessageWindow
{
    public class MessageWindowLoader
    {
        private IMessageWindowHttp _http;
        
        public MessageWindowLoader(IMessageWindowHttp http)
        {
            _http = http;
        }

        public IObservable<List<MessageGroup>> GetMessages()
        {
            return _http.GetMessages();
        }

        public IObservable<Unit> ReadMessage(uint messageGroupId)
        {
            return _http.ReadMessage(messageGroupId);
        }
    }
}
