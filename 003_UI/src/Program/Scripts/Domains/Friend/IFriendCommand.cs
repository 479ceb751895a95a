/*
 * Command that removes a friend by user-friend ID and emits a bool result.
 */
using UniRx;

namespace Program.Scripts.Domains.Friend
{
    public interface IFriendCommand
    {
        /// <summary>
        /// フレンドを解除する
        /// </summary>
        IObservable<bool> DeleteFriend(int userFriendId);
    }
}
