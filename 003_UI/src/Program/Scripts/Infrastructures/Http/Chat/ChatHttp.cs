/*
 * Wraps the chat endpoints: personal and guild message logs, marking them read, sending messages,
 * finding a personal room id, the chat index, unread messages, the peer user of a room and the
 * pub/sub host for a room. Each call builds a protobuf request body where needed and sends it
 * through IApiClient. It then casts the reply elements to the expected protobuf type and maps them
 * with the MakeByProtobuf overload matching that element type. Calls that return data end with Rx
 * First, so each observable yields one result and then completes.
 */
using System.Collections.Generic;
using System.Linq;
using App.Models;
using ChatIndexMessage = App.Models.ChatIndexMessage;
using ChatPersonalMessage = App.Models.ChatPersonalMessage;
using ChatGuildMessage = App.Models.ChatGuildMessage;
using Program.Scripts.Components.Communication;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Infrastructures.Factories.GameUser;
using ProtoBuf;
using Unit = UniRx.Unit;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Chat
{
    public class ChatHttp : IChatHttp
    {
        /// <summary>
        /// Formats containing {0} are filled by string.Format; for example room 12 gives
        /// /pubsub/12/hosts.
        /// </summary>
        private const string GET_HOST_SERVER_END_POINT = "/pubsub/{0}/hosts";
        private const string PERSONAL_CHAT_LOG_END_POINT = "/chat/personal";
        private const string PUT_PERSONAL_CHAT_LOG_END_POINT = "/chat/personal/read";
        private const string SEND_PERSONAL_CHAT_END_POINT = "/chat/personal/";
        private const string PERSONAL_CHAT_ROOM_ID_END_POINT = "/chat/personal/{0}/room_ids";
        /// <summary>
        /// GUILD_CHAT_LOG_END_POINT and SEND_GUILD_CHAT_END_POINT are both /chat/guild; only GET
        /// versus POST tells the two calls apart.
        /// </summary>
        private const string GUILD_CHAT_LOG_END_POINT = "/chat/guild";
        private const string PUT_GUILD_CHAT_LOG_END_POINT = "/chat/guild/read";
        private const string SEND_GUILD_CHAT_END_POINT = "/chat/guild";
        private const string CHAT_MAIN_LIST_END_POINT = "/chat/index";        
        private const string USER_DATA_BY_ROOM_ID_END_POINT = "/chat/personal/{0}/friends"; // URI/chat/personal/:room_id/friends
        private const string CHAT_UNREAD_MESSAGES = "/chat/unread";

        private readonly IApiClient _apiClient;

        public ChatHttp(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }
        
        //個別チャットホストサーバ情報を取得
        //URI/pubsub/{room_id}/hosts
        public IObservable<ChatHostServerInfomation> GetHostServer(int roomID)
        {
            string url = string.Format(GET_HOST_SERVER_END_POINT, roomID);
            // A reply without a SocketHost yields null from FirstOrDefault, not an error.
            return _apiClient.Get(url)
                .Select(protobufs => MakeByProtobuf(protobufs.Cast<SocketHost>())).First();
        }

        //1対1チャットを取得
        //URI/chat/personal
        //body:offset_id
        public IObservable<List<Program.Scripts.Domains.Chat.ChatMessage>> GetPersonalChatLog(int roomID, int offsetID)
        {
            var body = new ChatPersonalGetRequestParameter()
            {
                chatPersonalRoomID = roomID,
                offsetID = offsetID
            };
            // offsetID goes in the request body next to the room id; the same parameter type also
            // carries the read marker in PutPersonalChatLog.
            return _apiClient.Get(PERSONAL_CHAT_LOG_END_POINT, new List<IExtensible>() { body})
                .Select(protobufs => MakeByProtobuf(protobufs.Cast<ChatPersonalMessage>())).First();
        }

        //1対1チャットを既読化
        //URI/chat/personal/read
        //body:offset_id
        public IObservable<Unit> PutPersonalChatLog(int roomID, int offsetID)
        {
            var body = new ChatPersonalGetRequestParameter()
            {
                chatPersonalRoomID = roomID,
                offsetID = offsetID
            };
            // The reply content is dropped; subscribers only learn that the PUT finished.
            return _apiClient.Put(PUT_PERSONAL_CHAT_LOG_END_POINT, new List<IExtensible>() { body})
                .AsUnitObservable();
        }

        //1対1チャットを送信
        //URI/chat/personal/
        //body:message,stamp,text_id
        public IObservable<Program.Scripts.Domains.Chat.ChatPostResult> SendPersonalChatMessage(int roomID, string message, int stamp, string textID)
        {
            var body = new ChatPersonalPostRequestParameter()
            {
                chatPersonalRoomID = roomID,
                message = message,
                stamp = stamp,
                textID = textID
            };
            // The reply must hold a ChatPostResult, because the mapping uses LINQ First, which
            // throws on an empty list.
            return _apiClient.Post(SEND_PERSONAL_CHAT_END_POINT, new List<IExtensible>() { body})
                .Select(protobufs => MakeByProtobuf(protobufs.Cast<App.Models.ChatPostResult>())).First();
        }
        
        //friendIDからルームIDを取得するAPI
        //個別チャット画面遷移/チャット画面のIDを取得
        //URI/chat/personal/{friend_user_id}/room_ids
        public IObservable<int> GetPersonalRoomID(int friendGameUserID)
        {
            var url = string.Format(PERSONAL_CHAT_ROOM_ID_END_POINT, friendGameUserID);
            // This lookup is sent as a PUT to /chat/personal/{friend id}/room_ids, and the id of
            // the first ChatPersonalRoomID is the result; an empty reply throws.
            return _apiClient.Put(url)
                .Select(protobufs => MakeByProtobuf(protobufs.Cast<ChatPersonalRoomID>())).First();
        }
        
        //ギルドチャットを取得
        //URI/chat/guild
        public IObservable<List<Program.Scripts.Domains.Chat.ChatMessage>> GetGuildChatLog(int offsetID)
        {
            var body = new ChatGuildGetRequestParameter()
            {
                offsetID = offsetID
            };
            // Only offsetID is sent in the body, with no room or guild id.
            return _apiClient.Get(GUILD_CHAT_LOG_END_POINT, new List<IExtensible>() {body})
                .Select(protobufs =>MakeByProtobuf(protobufs.Cast<ChatGuildMessage>())).First();
        }

        //ギルドチャットを既読化
        //URI/chat/guild/read
        public IObservable<Unit> PutGuildChatLog(int offsetID)
        {
            var body = new ChatGuildGetRequestParameter()
            {
                offsetID = offsetID
            };
            return _apiClient.Put(PUT_GUILD_CHAT_LOG_END_POINT, new List<IExtensible>() { body})
                .AsUnitObservable();
        }

        //ギルドチャットを送信
        //URI/chat/guild
        //body:message,stamp,guild_id,text_id
        public IObservable<Program.Scripts.Domains.Chat.ChatPostResult> SendGuildChatMessage(string message, int stamp, string textID)
        {
            // When the player has no guild, MyData.Guild is null and guild_id is sent as 0.
            var body = new ChatGuildPostRequestParameter()
            {
                message = message,
                stamp = stamp,
                guild_id = (int)(MyData.Guild?.ID ?? 0),
                textID = textID
            };
            return _apiClient.Post(SEND_GUILD_CHAT_END_POINT, new List<IExtensible>() { body})
                .Select(protobufs =>MakeByProtobuf(protobufs.Cast<App.Models.ChatPostResult>())).First();
        }

        //一覧/トークリスト取得のAPI
        //URI/chat/index
        public IObservable<ChatMainList> GetChatMainList()
        {
            // Index entries are gathered with ToList because the public overload takes a List,
            // then ChatMainListFactory builds the whole ChatMainList from them at once.
            return _apiClient.Get(CHAT_MAIN_LIST_END_POINT)
                .Select(protobufs => MakeByProtobuf(protobufs.Cast<ChatIndexMessage>().ToList())).First();
        }
        
        //未読チャットを取得する
        public IObservable<ChatMainList> GetUnreadChatList()
        {
            // Same mapping as GetChatMainList, differing only in endpoint, so both return a
            // ChatMainList.
            return _apiClient.Get(CHAT_UNREAD_MESSAGES)
                .Select(protobufs => MakeByProtobuf(protobufs.Cast<ChatIndexMessage>().ToList())).First();
        }

        //個別チャット相手のユーザデータを取得する
        //URI/chat/personal/:room_id/friends
        public IObservable<Program.Scripts.Domains.GameUser.GameUser> GetOpponentUserDataByRoomID(int roomID)
        {
            string url = string.Format(USER_DATA_BY_ROOM_ID_END_POINT, roomID);
            // A reply without a GameUser gives null via FirstOrDefault.
            return _apiClient.Get(url)
                .Select(protobufs=>MakeByProtobuf(protobufs.Cast<App.Models.GameUser>())).First();
        }

        
        /// <summary>
        /// The only public mapper; it hands the whole list to ChatMainListFactory instead of
        /// mapping element by element like the private overloads.
        /// </summary>
        public ChatMainList MakeByProtobuf(List<ChatIndexMessage> protobufs)
        {
            return ChatMainListFactory.Make(protobufs);
        }
        
        private List<Program.Scripts.Domains.Chat.ChatMessage> MakeByProtobuf(IEnumerable<ChatPersonalMessage> protobufs)
        {
            return protobufs.Select(ChatMessageFactory.Make).ToList();
        }

        /// <summary>
        /// Every reply element is mapped, but only the first result is kept.
        /// </summary>
        private Program.Scripts.Domains.Chat.ChatPostResult MakeByProtobuf(IEnumerable<App.Models.ChatPostResult> protobufs)
        {
            return protobufs.Select(ChatPostResultFactory.Make)
                .First();
        }

        /// <summary>
        /// Reads the raw id field of the first element; no factory is involved.
        /// </summary>
        private int MakeByProtobuf(IEnumerable<ChatPersonalRoomID> protobufs)
        {
            return protobufs.Select((protobuf) =>
                protobuf.id)
                .First();
        }

        /// <summary>
        /// Mirrors the personal overload, so guild and personal logs come out as the same domain
        /// ChatMessage list.
        /// </summary>
        private List<Program.Scripts.Domains.Chat.ChatMessage> MakeByProtobuf(IEnumerable<ChatGuildMessage> protobufs)
        {
            return protobufs.Select(ChatMessageFactory.Make).ToList();
        }
        
        /// <summary>
        /// Returns null for an empty sequence, so GetHostServer callers must allow a missing host.
        /// </summary>
        private ChatHostServerInfomation MakeByProtobuf(IEnumerable<SocketHost> protobufs)
        {
            return protobufs.Select(ChatHostServerInfomationFactory.Make)
                .FirstOrDefault();
        }
        
        private Program.Scripts.Domains.GameUser.GameUser MakeByProtobuf(IEnumerable<App.Models.GameUser> protobufs)
        {
            return protobufs.Select(GameUserFactory.Make)
                .FirstOrDefault();
        }
    }
}
