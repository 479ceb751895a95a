using Program.Scripts.Utils;

namespace UI.Scripts.SubPage {

    /// <summary>
    /// 回復タイプ
    /// </summary>
    public enum RecoveryType {

        /// <summary>
        /// 半分
        /// </summary>
        [Display(Name = "half")]
        Small,

        /// <summary>
        /// 全快
        /// </summary>
        [Display(Name = "full")]
        Large,
    }
}
