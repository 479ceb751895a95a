using Program.Scripts.Utils;
using UnityEngine;
using UI.Scripts.Sound;

namespace UI.Scripts.UIEnum {
    /// <summary>
    /// キャラクターボイスデータ : Oracle Assist Index
    /// タイプ 攻撃
    /// </summary>
    public enum OracleAssistCutInVoiceAttackType {
        /// <summary>
        /// 通常
        /// </summary>
        Normal = 75,

        /// <summary>
        /// 軽い
        /// </summary>
        Light = 76,

        /// <summary>
        /// 強い
        /// </summary>
        Serious = 77,
    }
}
