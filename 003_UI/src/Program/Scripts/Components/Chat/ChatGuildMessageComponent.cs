/*
 * Manages the guild chat socket channel through a repository built on SocketIOComponent.Manager.
 * The instance can only be created once that manager exists. Before that, Instance and
 * CreateInstance return null and keep retrying on later calls. Join and Leave send the room and
 * user IDs with the platform type and API base URL from ConfigProvider. AddGuildMessageObservable
 * and IsOpen read straight through to the repository.
 */
using Program.Scripts.Components.SocketIO;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.MyData;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Components.Chat
{
    public class ChatGuildMessageComponent
    { 
        /// <summary>
        /// Reads the repository's stream on each access, so subscribers receive incoming guild
        /// messages from it.
        /// </summary>
        public IObservable<ChatMessage> AddGuildMessageObservable => _repository.AddGuildMessageObservable;
        
        private static ChatGuildMessageComponent _instance;
        private readonly ChatGuildMessageRepository _repository;
        
        private ChatGuildMessageComponent(ChatGuildMessageRepository repository)
        {
            _repository = repository;
        }

        public static ChatGuildMessageComponent Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }
                
                // May return null when no socket manager exists yet, so callers such as
                // ChatComponent.JoinChat rely on the socket having been created first.
                return CreateInstance();
            }
        }

        public static ChatGuildMessageComponent CreateInstance()
        {
            // Builds the instance only once and only while a manager is present; otherwise the
            // existing value, possibly null, is returned.
            if (SocketIOComponent.Manager != null && _instance == null)
            {
                _instance = new ChatGuildMessageComponent(ChatGuildMessageRepository.CreateInstance(SocketIOComponent.Manager));
            }
            return _instance;
        } 

        public void Open()
        {
            _repository.Open();
        }

        public void Join(int roomID, int gameUserId)
        {
            _repository.Join(roomID, gameUserId, ConfigProvider.Platform.GetPlatformType(), ConfigProvider.Api.BaseUrl);
        }

        public void Leave(int roomID)
        {
            // Reads the user ID from MyData.GameUser, which must already be loaded, as
            // ChatComponent's connect coroutine does.
            _repository.Leave(roomID, MyData.GameUser.ID.Value, ConfigProvider.Platform.GetPlatformType(), ConfigProvider.Api.BaseUrl);
        }

        public bool IsOpen {
            get
            {
                // Delegates to the repository on each read; nothing is cached here.
                return _repository.IsOpen;
            }
        }
    }
}
