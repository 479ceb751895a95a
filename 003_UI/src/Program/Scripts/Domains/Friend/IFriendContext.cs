using System.Collections.Generic;
using UniRx;

namespace Program.Scripts.Domains.Friend
{
    /// <summary>
    /// フレンド情報を保持するコンテキストのインターフェース
    /// </summary>
    public interface IFriendContext
    {
        /// <summary>
        /// サーバーより取得したフレンドのリストを受け取る
        /// </summary>
        IObservable<List<Friend>> GetList();

        /// <summary>
        /// 保持している最新のフレンドの数を返す
        /// </summary>
        int FriendCount { get; }
    }
}
