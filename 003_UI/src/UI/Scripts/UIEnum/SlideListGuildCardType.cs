using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// スライドリスト用カードタイプ列挙型
    /// </summary>
    public enum SlideListGuildCardType {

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
        MemberJoinRequestList,

        /// <summary>
        /// ギルド検索：ギルドスカウト一覧
        /// </summary>
        [Display(Name = "ギルドスカウト一覧")]
        GuildScoutList,

        /// <summary>
        /// 申請中リスト一覧
        /// </summary>
        [Display(Name = "申請中リスト一覧")]
        ApplyingList,
    }
}
