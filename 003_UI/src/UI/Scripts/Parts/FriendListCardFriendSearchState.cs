using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.Parts {

    /// <summary>
    /// フレンド検索結果リストカードフレンド申請状態列挙
    /// </summary>
    public enum FriendListCardFriendSearchState {

        //申請する
        SendRequest,
        //申請済み
        SentRequest,
        //要承認
        ReceiveRequest,
    }
}
