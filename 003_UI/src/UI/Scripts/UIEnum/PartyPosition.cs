using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// 編成ポジション
    /// </summary>
    public enum PartyPosition {
        /// <summary>
        /// リーダー
        /// </summary>
        [Display(Name = "Leader")]
        Leader = 0,

        /// <summary>
        /// メインメンバー
        /// </summary>
        [Display(Name = "MainMember_1")]
        MainMember1 = 1,

        /// <summary>
        /// メインメンバー
        /// </summary>
        [Display(Name = "MainMember_2")]
        MainMember2 = 2,

        /// <summary>
        /// メインメンバー
        /// </summary>
        [Display(Name = "MainMember_3")]
        MainMember3 = 3,

        /// <summary>
        /// メインメンバー
        /// </summary>
        [Display(Name = "MainMember_4")]
        MainMember4 = 4,

        /// <summary>
        /// サブメンバー
        /// </summary>
        [Display(Name = "SubMember")]
        SubMember = 5,
    }
}
