/*
 * Forwards personal and guild chat operations to IChatHttp without caching or transformation.
 * Personal calls are keyed by a room ID, which GetPersonalRoomID returns for a friend's game user
 * ID. Guild calls take no room. Log reads and writes take an offset ID, and sends emit a
 * ChatPostResult.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Infrastructures.Http.Chat;
using UniRx;

namespace Program.Scripts.Infrastructures.Loaders.Chat
{
    public class ChatLoader
    {
        private readonly IChatHttp _chatHttp;

        public ChatLoader(IChatHttp http)
        {
            this._chatHttp = http;
        }

        public IObservable<ChatHostServerInfomation> GetHostServer(int roomID)
        {
            return this._chatHttp.GetHostServer(roomID);
        }

        /// <summary>
        /// roomID and offsetID go to the HTTP layer unchanged; any paging rule based on the offset
        /// lives there.
        /// </summary>
        public IObservable<List<ChatMessage>> GetPersonalChatLog(int roomID, int offsetID)
        {
            return this._chatHttp.GetPersonalChatLog(roomID, offsetID);
        }

        public IObservable<Unit> PutPersonalChatLog(int roomID, int offsetID)
        {
            return this._chatHttp.PutPersonalChatLog(roomID, offsetID);
        }

        /// <summary>
        /// message, stamp and textID are forwarded as given with no checks here, so empty or null
        /// values reach the HTTP layer as they are.
        /// </summary>
        public IObservable<ChatPostResult> SendPersonalChatMessage(int roomID, string message, int stamp, string textID)
        {
            return this._chatHttp.SendPersonalChatMessage(roomID, message, stamp, textID);
        }

        /// <summary>
        /// Emits the room ID as an int, which the personal chat methods above take as their roomID.
        /// </summary>
        public IObservable<int> GetPersonalRoomID(int friendGameUserID)
        {
            return this._chatHttp.GetPersonalRoomID(friendGameUserID);
        }

        public IObservable<List<ChatMessage>> GetGuildChatLog(int offsetID)
        {
            return this._chatHttp.GetGuildChatLog(offsetID);
        }

        public IObservable<Unit> PutGuildChatLog(int offsetID)
        {
            return this._chatHttp.PutGuildChatLog(offsetID);
        }

        public IObservable<ChatPostResult> SendGuildChatMessage(string message, int stamp, string textID)
        {
            return this._chatHttp.SendGuildChatMessage(message, stamp, textID);
        }

        public IObservable<ChatMainList> GetChatMainList()
        {
            return this._chatHttp.GetChatMainList();
        }

        /// <summary>
        /// Returns the same ChatMainList type as GetChatMainList but comes from a separate request,
        /// not from filtering applied here.
        /// </summary>
        public IObservable<ChatMainList> GetUnreadChatList()
        {
            return this._chatHttp.GetUnreadChatList();
        }
        
        /// <summary>
        /// The room ID is forwarded unchanged and a GameUser domain object comes back.
        /// </summary>
        public IObservable<Domains.GameUser.GameUser> GetOpponentUserDataByRoomID(int roomID)
        {
            return this._chatHttp.GetOpponentUserDataByRoomID(roomID);
        }
    }
}
