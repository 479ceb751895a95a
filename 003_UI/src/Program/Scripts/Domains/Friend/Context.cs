/*
 * Lazily created, shared entry point for the friend list, forwarding GetList and FriendCount to a
 * FriendRepository over the shared ApiClient.
 */
using System.Collections.Generic;
using Program.Scripts.Components.Communication;
using UniRx;

namespace Program.Scripts.Domains.Friend
{
    public class Context : IFriendContext
    {
        private static Context _instance;
        private IFriendRepository _repository;

        /// <summary>
        /// Private, so GetInstance is the only way to get a Context.
        /// </summary>
        private Context(FriendRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// The first call creates the instance; later calls return it unchanged.
        /// </summary>
        public static Context GetInstance()
        {
            if (_instance == null)
            {
                _instance = new Context(new FriendRepository(ApiClient.GetInstance()));
            }

            return _instance;
        }

        public IObservable<List<Friend>> GetList()
        {
            return _repository.GetList();
        }

        public int FriendCount
        {
            get { return _repository.FriendCount; }
        }
    }
}
