using Program.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// EquipmentTypeの列挙
    /// </summary>
    public enum EquipmentType {

        /// <summary>
        /// 何も適応しない
        /// </summary>
        [Display(Name = "無し")]
        None,

        /// <summary>
        /// HPを適用
        /// </summary>
        [Display(Name = "HP")]
        Hp,

        /// <summary>
        /// 攻撃を適用
        /// </summary>
        [Display(Name = "攻撃力")]
        Attack,

        /// <summary>
        /// 防御を適用
        /// </summary>
        [Display(Name = "防御力")]
        Defense,

        /// <summary>
        /// 素早さ
        /// </summary>
        [Display(Name = "素早さ")]
        Speed,
    }
}
