using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// プレイヤー一覧カードのギルド状態
    /// </summary>
    public enum PlayerGuildState {

        // スカウトを送れる
        NotScouted,

        // スカウトを送り済み
        Scouted,

        // 加入申請を送れる状態
        CanSendRequest,

        // 申請中
        Requesting,
    }
}
