/*
 * Display names are purchase-limit text formats. Day, Week and Month take the allowed count in
 * {0}, so 3 for Week gives 週に3回購入可能.
 */
using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// TimeLimitに紐つく、文章のフォーマットタイプ
    /// </summary>
    public enum TimeLimitTextFormatType {

        //日に{0}回購入可能
        [Display(Name = "日に{0}回購入可能")]
        Day,

        //週に{0}回購入可能
        [Display(Name = "週に{0}回購入可能")]
        Week,

        //月に{0}回購入可能
        [Display(Name = "月に{0}回購入可能")]
        Month,

        /// <summary>
        /// Never has no {0} slot, so no count appears in its text.
        /// </summary>
        [Display(Name = "制限なし")]
        Never,
    }
}
