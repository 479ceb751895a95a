using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ヴァニティキャラタイプ列挙
    /// </summary>
    public enum NaviCharaType {
        /// <summary>
        /// Shop
        /// </summary>
        Shop,
        /// <summary>
        /// Mission
        /// </summary>
        Mission,
        /// <summary>
        /// LoginBonus
        /// </summary>
        LoginBonus,
    }
}
