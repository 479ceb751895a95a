using Program.Scripts.Utils;
using UnityEngine;
using UI.Scripts.Sound;


namespace UI.Scripts.UIEnum {
    /// <summary>
    /// キャラクターボイスデータ : Oracle Assist Index
    /// タイプ トリッキー
    /// </summary>
    public enum OracleAssistCutInVoiceTrickyType {
        /// <summary>
        /// 通常
        /// </summary>
        Normal = 84,

        /// <summary>
        /// 軽い
        /// </summary>
        Light = 85,

        /// <summary>
        /// 強い
        /// </summary>
        Serious = 86,
    }
}
