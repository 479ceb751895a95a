using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ゲームタイプ列挙
    /// </summary>
    public enum GameType {

        /// <summary>
        /// 一般
        /// </summary>
        [Display(Name = "一般")]
        Normal,

        /// <summary>
        /// R18
        /// </summary>
        [Display(Name = "R18")]
        R18
    }
}
