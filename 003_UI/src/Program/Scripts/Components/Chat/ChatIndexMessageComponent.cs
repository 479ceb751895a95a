/*
 * Wraps a single chat index message repository bound to the socket manager and republishes its
 * chat main list stream through its own subject. The instance is created lazily, and only once
 * SocketIOComponent.Manager exists. Callers then use Open, Join and Leave, which add the platform
 * type and API base URL from ConfigProvider.
 */
using UniRx;
using Program.Scripts.Domains.Chat;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Components.SocketIO;

namespace Program.Scripts.Components.Chat
{
    public class ChatIndexMessageComponent
    {
        private static ChatIndexMessageComponent _instance;

        private readonly Subject<ChatMainList> _chatMainListSubject = new Subject<ChatMainList>();

        private readonly ChatIndexMessageRepository _repository;

        public IObservable<ChatMainList> ChatMainListObservable => _chatMainListSubject;

        /// <summary>
        /// While no instance exists, each read calls CreateInstance again, so this yields null
        /// until the socket manager is set.
        /// </summary>
        public static ChatIndexMessageComponent Instance => _instance == null ? CreateInstance() : _instance;

        private ChatIndexMessageComponent(ChatIndexMessageRepository repository)
        {
            _repository = repository;
            // Forwards each list from the repository into the subject, so subscribers to
            // ChatMainListObservable see every repository update.
            _repository.ChatMainListObservable.Subscribe(_chatMainListSubject.OnNext);
        }

        public static ChatIndexMessageComponent CreateInstance()
        {
            if (SocketIOComponent.Manager == null) return _instance;
            if (_instance == null)
            {
                _instance = new ChatIndexMessageComponent(ChatIndexMessageRepository.CreateInstance(SocketIOComponent.Manager));
            }

            return _instance;
        }

        public void Open()
        {
            _repository.Open();
        }

        public void Join(int roomID, string token)
        {
            _repository.Join(roomID, token, ConfigProvider.Platform.GetPlatformType(), ConfigProvider.Api.BaseUrl);
        }

        public void Leave(int roomID)
        {
            _repository.Leave(roomID, MyData.GameUser.ID.Value, ConfigProvider.Platform.GetPlatformType(), ConfigProvider.Api.BaseUrl);
        }

        public bool IsOpen()
        {
            return _repository.IsOpen;
        }
    }
}
