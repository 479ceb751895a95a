using Program.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.UIEnum {
    /// <summary>
    /// クエストカードタイプ
    /// </summary>
    public enum CardType {
        /// <summary>
        /// ストーリー
        /// </summary>
        Story,

        /// <summary>
        /// クエスト
        /// </summary>
        Quest
    }
}
