using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ギルド検索プレイスタイル列挙
    /// </summary>
    public enum GuildPlayStyleFilterOption {

        /// <summary>
        /// どれでもよい
        /// </summary>
        [Display(Name = "指定なし")]
        None,

        /// <summary>
        /// 初心者歓迎
        /// </summary>
        [Display(Name = "初心者歓迎")]
        Biginner,

        /// <summary>
        /// 雑談歓迎
        /// </summary>
        [Display(Name = "雑談歓迎")]
        WelcomChat,

        /// <summary>
        /// まったり
        /// </summary>
        [Display(Name = "まったり")]
        Leisurely,

        /// <summary>
        /// がっつり
        /// </summary>
        [Display(Name = "がっつり")]
        Plentifully,

        /// <summary>
        /// 無言OK
        /// </summary>
        [Display(Name = "無言OK")]
        Silently
    }
}
