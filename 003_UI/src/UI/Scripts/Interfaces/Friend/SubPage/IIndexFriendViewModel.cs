/*
 * Two boolean streams for the friend index: whether a friend request has arrived and whether a
 * receivable cheer exists.
 */
using UniRx;

namespace UI.Scripts.Interfaces.Friend.SubPage
{
    public interface IIndexFriendViewModel
    {
        IObservable<bool> FriendRequestIsCommingObservable { get; }
        IObservable<bool> ExistsReceivableCheerObservable { get; }
    }
}
