using Program.Scripts.Utils;
using UnityEngine;
using UI.Scripts.Sound;

namespace UI.Scripts.UIEnum {
    /// <summary>
    /// キャラクターボイスデータ : Oracle Assist Index
    /// タイプ バランス
    /// </summary>
    public enum OracleAssistCutInVoiceBalanceType {
        /// <summary>
        /// 通常
        /// </summary>
        Normal = 87,

        /// <summary>
        /// 軽い
        /// </summary>
        Light = 88,

        /// <summary>
        /// 強い
        /// </summary>
        Serious = 89,
    }
}
