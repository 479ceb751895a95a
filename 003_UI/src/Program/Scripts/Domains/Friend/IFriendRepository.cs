/*
 * Friend data access: fetch the friend list, delete a friend by user-friend ID with a bool result,
 * and read the held friend count.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Friend
{
    /// <summary>
    /// フレンドに関する情報を扱うリポジトリのインターフェース
    /// </summary>
    public interface IFriendRepository
    {
        IObservable<List<Friend>> GetList();
        IObservable<bool> DeleteFriend(int userFriendId);

        /// <summary>
        /// 保有しているフレンドの数
        /// </summary>
        int FriendCount { get; }
    }
}
