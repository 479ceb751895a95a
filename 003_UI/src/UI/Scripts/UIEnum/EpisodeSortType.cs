using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ソートタイプ一覧
    /// </summary>
    public enum EpisodeSortType {

        /// <summary>
        /// Default
        /// </summary>
        [Display(Name = "デフォルト")]
        Default,

        /// <summary>
        /// キャラ名
        /// </summary>
        [Display(Name = "キャラ名")]
        CharacterName,

        /// <summary>
        /// 属性
        /// </summary>
        [Display(Name = "属性")]
        Mana,

        /// <summary>
        /// 未読
        /// </summary>
        [Display(Name = "未読")]
        Unread,
    }
}
