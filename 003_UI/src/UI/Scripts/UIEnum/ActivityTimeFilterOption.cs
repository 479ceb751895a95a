using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ギルド検索「活動時間」フィルター選択肢列挙
    /// </summary>
    public enum ActivityTimeFilterOption {

        /// <summary>
        /// 指定なし
        /// </summary>
        [Display(Name = "指定なし")]
        None,

        /// <summary>
        /// 朝
        /// </summary>
        [Display(Name = "朝")]
        Morning,

        /// <summary>
        /// 昼
        /// </summary>
        [Display(Name = "昼")]
        Afternoon,

        /// <summary>
        /// 夕方
        /// </summary>
        [Display(Name = "夕方")]
        Evening,

        /// <summary>
        /// 夜
        /// </summary>
        [Display(Name = "夜")]
        Night,

        /// <summary>
        /// 夜中
        /// </summary>
        [Display(Name = "夜中")]
        Midnight
    }
}
