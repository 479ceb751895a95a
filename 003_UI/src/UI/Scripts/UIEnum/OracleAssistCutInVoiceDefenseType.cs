using Program.Scripts.Utils;
using UnityEngine;
using UI.Scripts.Sound;

namespace UI.Scripts.UIEnum {
    /// <summary>
    /// キャラクターボイスデータ : Oracle Assist Index
    /// タイプ 防御
    /// </summary>
    public enum OracleAssistCutInVoiceDefenseType {
        /// <summary>
        /// 通常
        /// </summary>
        Normal = 78,

        /// <summary>
        /// 軽い
        /// </summary>
        Light = 79,

        /// <summary>
        /// 強い
        /// </summary>
        Serious = 80,
    }
}
