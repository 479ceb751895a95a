/*
 * Exposes, unchanged, the two boolean streams the caller provides: whether a friend request has
 * arrived and whether a receivable cheer exists.
 */
using UI.Scripts.Interfaces.Friend.SubPage;
using UniRx;

namespace UI.Scripts.PageViewModels.Friend
{
    public class IndexFriendViewModel : IIndexFriendViewModel
    {
        public IndexFriendViewModel(
            IObservable<bool> friendRequestIsCommingObservable,
            IObservable<bool> existsReceivableCheerObservable)
        {
            FriendRequestIsCommingObservable = friendRequestIsCommingObservable;
            ExistsReceivableCheerObservable = existsReceivableCheerObservable;
        }

        public IObservable<bool> FriendRequestIsCommingObservable { get; private set; }
        public IObservable<bool> ExistsReceivableCheerObservable { get; private set; }
    }
}
