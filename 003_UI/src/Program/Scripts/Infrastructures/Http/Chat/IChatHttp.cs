/*
 * Chat calls for personal rooms, keyed by an int room ID, and for guild chat, which takes no room.
 * Both kinds fetch logs, put logs and send messages.
 */
using UniRx;
using System.Collections.Generic;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.GameUser;

namespace Program.Scripts.Infrastructures.Http.Chat
{
    public interface IChatHttp
    {
        IObservable<ChatHostServerInfomation> GetHostServer(int roomID);
        /// <summary>
        /// Fetching and putting logs both take an int offset ID; sending takes the message text, an
        /// int stamp and a text ID string.
        /// </summary>
        IObservable<List<ChatMessage>> GetPersonalChatLog(int roomID, int offsetID);
        IObservable<Unit> PutPersonalChatLog(int roomID, int offsetID);
        IObservable<ChatPostResult> SendPersonalChatMessage(int roomID, string message, int stamp, string textID);
        IObservable<int> GetPersonalRoomID(int friendGameUserID);
        IObservable<List<ChatMessage>> GetGuildChatLog(int offsetID);
        IObservable<Unit> PutGuildChatLog(int offsetID);
        IObservable<ChatPostResult> SendGuildChatMessage(string message, int stamp, string textID);
        IObservable<ChatMainList> GetChatMainList();
        IObservable<ChatMainList> GetUnreadChatList();
        IObservable<Domains.GameUser.GameUser> GetOpponentUserDataByRoomID(int roomID);
    }
}
