using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// マナ種別
    /// </summary>
    public enum ManaType {

        /// <summary>
        /// 赤マナ
        /// </summary>
        [Display(Name = "赤")]
        Red = 1,

        /// <summary>
        /// 青マナ
        /// </summary>
        [Display(Name = "青")]
        Blue = 2,

        /// <summary>
        /// 緑マナ
        /// </summary>
        [Display(Name = "緑")]
        Green = 3,

        /// <summary>
        /// 黒マナ
        /// </summary>
        [Display(Name = "黒")]
        Black = 4,

        /// <summary>
        /// 白マナ
        /// </summary>
        [Display(Name = "白")]
        White = 5,

        /// <summary>
        /// 無マナ
        /// </summary>
        [Display(Name = "無")]
        Normal = 6,
    }
}
