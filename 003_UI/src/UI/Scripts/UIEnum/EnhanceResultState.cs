using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 成功タイプ状態列挙
    /// </summary>
    public enum EnhanceResultState {

        /// <summary>
        /// 成功
        /// </summary>
        Success,

        /// <summary>
        /// 大成功
        /// </summary>
        GreatSuccess,
    }
}
