using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ギルドスライドリスト用ユーザカードタイプ
    /// </summary>
    public enum SlideListGuildUserCardType {

        /// <summary>
        /// サブマスター変更カードタイプ
        /// </summary>
        [Display(Name = "サブマスター変更一覧")]
        SubMasterChangeList,

        /// <summary>
        /// マスター委譲カードタイプ
        /// </summary>
        [Display(Name = "マスター委譲一覧")]
        MasterDelegationList,

        /// <summary>
        /// メンバー管理：スカウトリスト
        /// </summary>
        [Display(Name = "メンバー管理：スカウトリスト")]
        MemberScoutList,

        /// <summary>
        /// メンバー管理：メンバーリスト
        /// </summary>
        [Display(Name = "メンバー管理：メンバーリスト")]
        MemberList,

        /// <summary>
        /// メンバー管理: 加入申請リスト
        /// </summary>
        [Display(Name = "メンバー管理：加入申請リスト")]
        MemberSubscriptionApplicationList,
    }
}
