/*
 * Controls the telop room on the shared Socket.IO connection by forwarding open, join and leave to
 * a TelopRepository. The lazily created instance reads SocketIOComponent.Manager when it is first
 * built, so SocketIOComponent.CreateInstance needs to run before the first GetInstance.
 */
namespace Program.Scripts.Components.Telop
{
    using SocketIOComponent = SocketIO.SocketIOComponent;
    using Program.Scripts.Domains.Telop;

    /// <summary>
    /// 流れるテロップ
    /// </summary>
    public class TelopComponent
    {
        private static TelopComponent _instance;
        private readonly TelopRepository _repository;

        private TelopComponent(TelopRepository repository)
        {
            _repository = repository;
        }

        public static TelopComponent GetInstance()
        {
            if (_instance != null)
            {
                return _instance;
            }
            
            // Manager is read only here, at first creation. A manager created later by
            // SocketIOComponent.CreateInstance does not reach this repository.
            _instance = new TelopComponent(TelopRepository.GetInstance(SocketIOComponent.Manager));
            return _instance;
        }

        public void Open()
        {
            this._repository.Open();
        }

        /// <summary>
        /// ルームに参加する。
        /// </summary>
        public void Join(int roomID)
        {
            // Join and Leave take the same room ID and forward it unchanged.
            this._repository.Join(roomID);
        }

        /// <summary>
        /// ルームから脱退する
        /// </summary>
        public void Leave(int roomID)
        {
            this._repository.Leave(roomID);
        }
    }
}
