using Program.Scripts.Utils;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// フレンド申請不可理由列挙
    /// </summary>
    public enum CantFriendRequestCause {

        /// <summary>
        /// 自分のフレンド数上限
        /// </summary>
        [Display(Name = "フレンド数が上限に達している")]
        LimitMyFriendCount,

        /// <summary>
        /// 相手のフレンド数上限
        /// </summary>
        [Display(Name = "相手のフレンド数が上限に達している")]
        LimitSupporterFriendCount,

        /// <summary>
        /// フレンド申請数上限
        /// </summary>
        [Display(Name = "フレンド申請数が上限に達している")]
        LimitFriendRequestCount,
    }
}
