/*
 * Backs friend search with three calls: a list of recommended users, a PostSubtractFriendRecommend
 * post that returns Unit, and a lookup of users by name. SearchType names the two search modes,
 * recommendation and player name.
 */
using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Friend.SearchUser
{
    /// <summary>
    /// フレンド検索に関する情報を扱うリポジトリのインターフェース
    /// </summary>
    public interface ISearchUserRepository
    {
        IObservable<List<SearchUser>> GetRecommendUserList();
        IObservable<Unit> PostSubtractFriendRecommend();
        IObservable<List<SearchUser>> GetUserByName(string name);
    }
    
    /// <summary>
    /// 検索の種類
    /// </summary>
    public enum SearchType {

        /// <summary>
        /// おすすめ検索
        /// </summary>
        RecommendSearch,
        
        /// <summary>
        /// プレイヤー名検索
        /// </summary>
        PlayerNameSearch,
    }
}
