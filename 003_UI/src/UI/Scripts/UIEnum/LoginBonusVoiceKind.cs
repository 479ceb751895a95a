using UnityEngine;
using Program.Scripts.Utils;


namespace UI.Scripts.UIEnum {
    /// <summary>
    /// Start, Reward and End are 0, 1 and 2, in the order they play.
    /// </summary>
    public enum LoginBonusVoiceKind {

        /// <summary>
        /// スタートボイス（ログイン～）
        ///  </summary>
        Start,

        /// <summary>
        /// リワードボイス（～ログボ枠表示時）
        /// </summary>
        Reward,

        /// <summary>
        /// フィニッシュボイス（ログボ閉じる時）
        /// </summary> 
        End,
    }
}
