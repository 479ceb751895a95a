using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 条件タイプ
    /// </summary>
    public enum CharacterConditionType {
        /// <summary>
        /// 含む
        /// </summary>
        [Display(Name = "characterInclude")]
        CharacterInclude,

        /// <summary>
        /// 除く
        /// </summary>
        [Display(Name = "characterExclude")]
        CharacterExclude
    }
}
