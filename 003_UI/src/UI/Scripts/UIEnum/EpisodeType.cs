using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ストーリータイプ
    /// </summary>
    public enum EpisodeType {

        /// <summary>
        /// Tutorial
        /// </summary>
        [Display(Name = "チュートリアル")]
        Tutorial,

        /// <summary>
        /// Main
        /// </summary>
        [Display(Name = "メイン")]
        Main,

        /// <summary>
        /// Side
        /// </summary>
        [Display(Name = "サイド")]
        Side,

        /// <summary>
        /// Event
        /// </summary>
        [Display(Name = "イベント")]
        Event,

        /// <summary>
        /// Character
        /// </summary>
        [Display(Name = "キャラクター")]
        Character,
    }
}
