using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ガチャ通貨タイプ
    /// </summary>
    public enum GachaCurrencyType {
        /// <summary>
        /// 宝星石
        /// </summary>
        [Display(Name = "宝星石")]
        Currency = 1,
        /// <summary>
        /// 有償宝星石
        /// </summary>
        [Display(Name = "有償宝星石")]
        CurrencyPaidOnly = 2,
        /// <summary>
        /// ゴールド
        /// </summary>
        [Display(Name = "ゴールド")]
        Gold = 3,
    }
}
