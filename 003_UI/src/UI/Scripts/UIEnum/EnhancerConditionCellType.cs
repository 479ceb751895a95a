using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// エンハンサー条件セルタイプ列挙
    /// </summary>
    public enum EnhancerConditionCellType {

        /// <summary>
        /// 解放済み
        /// </summary>
        [Display(Name = "解放済み")]
        Opend,

        /// <summary>
        /// 未開放
        /// </summary>
        [Display(Name = "未開放")]
        Ready,

        /// <summary>
        /// 不足
        /// </summary>
        [Display(Name = "不足")]
        Missing,

        /// <summary>
        /// 不可
        /// </summary>
        [Display(Name = "不可")]
        Disabled,

        /// <summary>
        /// 強調
        /// </summary>
        [Display(Name = "強調")]
        Emphasis
    }
}
