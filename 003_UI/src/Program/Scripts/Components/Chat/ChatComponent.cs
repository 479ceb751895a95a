/*
 * Wraps the chat repository for personal and guild chat: server lookup, reading history, marking
 * history as read and posting messages. Outgoing text is first sent to
 * InspectionComponent.GetTextID, and the resulting text ID travels with the message. Connect runs
 * a coroutine that loads the current user and guild into MyData, asks for a chat host by user ID,
 * opens a socket through SocketIOComponent and then joins the index room and, when in a guild, the
 * guild room. The current personal room ID is kept in a field that only the get and set methods
 * touch.
 */
using Program.Scripts.Components.GameUser;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.SocketIO;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.GameUser;
using Program.Scripts.Domains.MyData;
using System.Collections;
using System.Collections.Generic;
using Program.Scripts.Domains.Guild;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Chat
{
    public class ChatComponent
    {
        
        private static ChatComponent _instance;
        private readonly IChatRepository _repository;
        
        /// <summary>
        /// Starts at 0 and changes only through SetPersonalRoomID; no repository call reads or
        /// updates it.
        /// </summary>
        private int _personalRoomID;

        private ChatComponent(IChatRepository repository)
        {
            _repository = repository;
        }
        
        public static ChatComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new ChatComponent(Domains.Chat.ChatRepository.Instance);
                return _instance;
            }
        }

        public IObservable<ChatHostServerInfomation> GetHostServer(int roomID)
        {
            return _repository.GetHostServer(roomID);
        }

        public IObservable<List<ChatMessage>> GetPersonalChatLog(int roomID, int offsetID)
        {
            return _repository.GetPersonalChatLog(roomID, offsetID);
        }

        /// <summary>
        /// Named Read, but it calls the repository's Put method with the room and offset.
        /// </summary>
        public IObservable<Unit> ReadPersonalChatLog(int roomID, int offsetID)
        {
            return _repository.PutPersonalChatLog(roomID, offsetID);
        }

        public IObservable<ChatPostResult> SendPersonalChatMessage(int roomId, string message, int stampId = 0)
        {
            // A non-zero stampId makes the second GetTextID argument true. For example, stampId 5
            // gives true, and the default 0 gives false. SelectMany starts the send only after a
            // text ID is emitted, and starts one send for each ID emitted.
            return Inspection.InspectionComponent.GetTextID(message, stampId != 0).SelectMany(textID => _repository.SendPersonalChatMessage(roomId, message, stampId, textID));
        }

        /// <summary>
        /// This overload asks the server; the no-argument GetPersonalRoomID only returns the stored
        /// field, and neither updates the other.
        /// </summary>
        public IObservable<int> GetPersonalRoomID(int friendGameUserID)
        {
            return _repository.GetPersonalRoomID(friendGameUserID);
        }

        public IObservable<List<ChatMessage>> GetGuildChatLog(int offsetID)
        {
            return _repository.GetGuildChatLog(offsetID);
        }

        public IObservable<Unit> ReadGuildChatLog(int offsetID)
        {
            return _repository.PutGuildChatLog(offsetID);
        }

        public IObservable<ChatPostResult> SendGuildChatMessage(string message, int stamp = 0)
        {
            // Same flow as the personal send: a text ID first, then the guild post with the stamp
            // value.
            return Inspection.InspectionComponent.GetTextID(message, stamp != 0).SelectMany(textID => _repository.SendGuildChatMessage(message, stamp, textID));
        }

        public IObservable<ChatMainList> GetChatMainList()
        {
            return _repository.GetChatMainList();
        }

        public IObservable<ChatMainList> GetUnreadChatList()
        {
            return _repository.GetUnreadChatList();
        }

        public IObservable<Domains.GameUser.GameUser> GetOpponentUserDataByRoomID(int roomID)
        {
            return _repository.GetOpponentUserDataByRoomID(roomID);
        }

        public int GetPersonalRoomID()
        {
            return _personalRoomID;
        }

        public void SetPersonalRoomID(int roomID)
        {
            _personalRoomID = roomID;
        }

        /// <summary>
        /// ソケットに接続する(ログイン直後に呼び出す)
        /// </summary>
        public void Connect()
        {
            // Starts the connection coroutine and returns at once. The subscription is not kept,
            // so callers cannot wait for or cancel it.
            Observable.FromCoroutine(ConnectToWebSocketAndJoinRooms).Subscribe();
        }

        private IEnumerator ConnectToWebSocketAndJoinRooms()
        {
            // The user is loaded first because the host lookup and JoinChat both read
            // MyData.GameUser.
            var gameUserDataOperation = GameUserComponent.Instance.FindMyself().ToYieldInstruction();
            yield return gameUserDataOperation;
            MyData.GameUser = gameUserDataOperation.Result;
            
            var guildDataOperation = GuildComponent.Instance.GetCurrentGuild().ToYieldInstruction();
            yield return guildDataOperation;
            // A guild marked deleted is replaced with a NotJoinGuild instance before being stored
            // in MyData.Guild.
            MyData.Guild = guildDataOperation.Result.IsDeleted ? new Domains.Guild.NotJoinGuild() : guildDataOperation.Result;
            
            // The current game user's ID is passed as the roomID argument of GetHostServer.
            var connectServerOperation = Instance.GetHostServer(MyData.GameUser.ID.Value).ToYieldInstruction(); 
            yield return connectServerOperation;
            var connectServerInformation = connectServerOperation.Result;
            
            // SocketIOComponent.Manager is checked right after this call; if it is still null, the
            // coroutine stops before connecting or joining.
            var io = SocketIOComponent.CreateInstance(connectServerInformation);

            if (SocketIOComponent.Manager == null)
            {
                Debug.Log("SocketManager is null");
                yield break;
            }
            // Waits for the socket connection to finish before joining rooms.
            yield return io.Connect();
            
            JoinChat();
        }

        private void JoinChat()
        {
            // The index room is always joined, with the user ID and the current access token.
            ChatIndexMessageComponent.Instance.Join(MyData.GameUser.ID.Value, MyData.Token.GetAccessTokenString());
            if (MyData.Guild.IsJoinedGuild)
            {
                // The guild room is joined only when the guild reports IsJoinedGuild, using its ID
                // cast to int.
                ChatGuildMessageComponent.Instance.Join((int)MyData.Guild.ID, MyData.GameUser.ID.Value);
            }
        }
    }
}
