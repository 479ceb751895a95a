/*
 * Lazily created singleton for personal chat over a repository bound to SocketIOComponent.Manager.
 * Its message stream is the repository's own observable. Join and Leave both send the current game
 * user's ID with the platform type and API base URL.
 */
using UniRx;
using Program.Scripts.Components.SocketIO;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.MyData;

namespace Program.Scripts.Components.Chat
{
    public class ChatPersonalMessageComponent
    {
        private static ChatPersonalMessageComponent _instance;
        
        private readonly ChatPersonalMessageRepository _repository;

        public IObservable<ChatMessage> AddChatMessageAsObservable => _repository.AddChatMessageAsObservable;

        public static ChatPersonalMessageComponent Instance => _instance == null ? CreateInstance() : _instance;
        
        private ChatPersonalMessageComponent(ChatPersonalMessageRepository repository)
        {
            _repository = repository;
        }

        public static ChatPersonalMessageComponent CreateInstance()
        {
            // Without a socket manager this returns the current instance, which is null before
            // first creation; a later call can still create it.
            if (SocketIOComponent.Manager == null) return _instance;
            if (_instance == null)
            {
                _instance = new ChatPersonalMessageComponent(ChatPersonalMessageRepository.CreateInstance(SocketIOComponent.Manager));
            }

            return _instance;
        }

        public void Open()
        {
            _repository.Open();
        }

        public void Join(int roomID)
        {
            _repository.Join(roomID, MyData.GameUser.ID.Value, ConfigProvider.Platform.GetPlatformType(), ConfigProvider.Api.BaseUrl);
        }

        public void Leave(int roomID)
        {
            _repository.Leave(roomID, MyData.GameUser.ID.Value, ConfigProvider.Platform.GetPlatformType(), ConfigProvider.Api.BaseUrl);
        }
    }
}
