using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// エンハンサーグループタイプ列挙
    /// </summary>
    public enum EnhancerGroupType {

        /// <summary>
        /// タイプ１
        /// </summary>
        [Display(Name = "タイプ１")]
        TypeEins = 1,

        /// <summary>
        /// タイプ2
        /// </summary>
        [Display(Name = "タイプ２")]
        TypeZwei = 2,

        /// <summary>
        /// コネクトレベル
        /// </summary>
        [Display(Name = "コネクション")]
        TypeConnect = 3,
    }
}
