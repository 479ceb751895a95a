using Program.Scripts.Utils;
using UnityEngine;
using UI.Scripts.Sound;

namespace UI.Scripts.UIEnum {
    /// <summary>
    /// キャラクターボイスデータ : Oracle Assist Index
    /// タイプ ヒーラー
    /// </summary>
    public enum OracleAssistCutInVoiceHealerType {
        /// <summary>
        /// 通常
        /// </summary>
        Normal = 81,

        /// <summary>
        /// 軽い
        /// </summary>
        Light = 82,

        /// <summary>
        /// 強い
        /// </summary>
        Serious = 83,
    }
}
