using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// エンハンサータイプ列挙
    /// </summary>
    public enum EnhancerType {

        /// <summary>
        /// 全て
        /// </summary>
        [Display(Name = "全て")]
        All,

        /// <summary>
        /// 基本
        /// </summary>
        [Display(Name = "基本")]
        Standard,

        /// <summary>
        /// 属性
        /// </summary>
        [Display(Name = "属性")]
        Element,

        /// <summary>
        /// キャラタイプ
        /// </summary>
        [Display(Name = "キャラタイプ")]
        CharaType,

        /// <summary>
        /// バトルタイプ
        /// </summary>
        [Display(Name = "バトルタイプ")]
        BattleType
    }
}
