using System.Collections.Generic;
using Program.Scripts.Domains.GameUser;

namespace Program.Scripts.Domains.Friend.SearchUser
{
    /// <summary>
    /// フレンド検索の結果を挙げるリストのインターフェース
    /// </summary>
    public interface ISearchUserList
    {
        /// <summary>
        /// 指定された並び替え方法でフレンド検索結果のリストを返す
        /// </summary>
        List<SearchUser> GetSortedList();
    }
}
