using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 機能封鎖名列挙
    /// </summary>
    public enum FunctionBlockadeName {

        /// <summary>
        /// 全ての操作を行わせない
        /// </summary>
        [Display(Name = "All")]
        All,

        /// <summary>
        /// ガチャの操作を行わせない
        /// </summary>
        [Display(Name = "Gacha")]
        Gacha,

        /// <summary>
        /// ショップの挙動を行わせない
        /// </summary>
        [Display(Name = "Shop")]
        Shop,
    }
}
