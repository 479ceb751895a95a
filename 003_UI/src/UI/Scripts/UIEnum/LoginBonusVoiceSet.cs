using Program.Scripts.Utils;

using UnityEngine;

namespace UI.Scripts.UIEnum {
    /// <summary>
    /// Normal is 0 and so the default; End is 1.
    /// </summary>
    public enum LoginBonusVoiceSet {
        /// <summary>
        /// 通常
        /// </summary>
        Normal,

        /// <summary>
        /// 到達時
        /// </summary>
        End,
    }
}
