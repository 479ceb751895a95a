using System.Collections.Generic;

namespace Program.Scripts.Domains.Friend
{
    /// <summary>
    /// フレンドリスト
    /// </summary>
    public interface IFriendList
    {
        /// <summary>
        /// 指定された並び替え方法でフレンドリストを返す
        /// </summary>
        List<Friend> GetSortedList(FriendSortType sortType, bool isAscending);
    }
}
