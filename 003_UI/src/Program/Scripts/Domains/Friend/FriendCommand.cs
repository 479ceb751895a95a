/*
 * Holds one lazily created instance that forwards friend deletion to a repository bound to the
 * shared API client. It keeps no state beyond that repository.
 */
using UniRx;
using Program.Scripts.Components.Communication;

namespace Program.Scripts.Domains.Friend
{
    /// <summary>
    /// Changes to the friend list; the list itself is read through Context.
    /// </summary>
    public class FriendCommand : IFriendCommand
    {
        private static FriendCommand _instance;

        private readonly IFriendRepository _repository;

        private FriendCommand(IFriendRepository repository)
        {
            _repository = repository;
        }

        public static FriendCommand GetInstance()
        {
            // The ?? assignment builds the instance on the first call and returns that same
            // instance afterwards.
            return _instance ?? (_instance = new FriendCommand(new FriendRepository(ApiClient.GetInstance())));
        }

        public IObservable<bool> DeleteFriend(int userFriendId)
        {
            return _repository.DeleteFriend(userFriendId);
        }
    }
}
