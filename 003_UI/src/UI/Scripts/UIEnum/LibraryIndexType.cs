/*
 * Index tabs for the library list. The ten kana rows, あ through わ, take values 0 to 9 in syllabary
 * order. The Display names are the tab labels.
 */
using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// ライブラリ見出し列挙
    /// </summary>
    public enum LibraryIndexType {

        [Display(Name = "あトグル")]
        AToggle,

        [Display(Name = "かトグル")]
        KaToggle,

        [Display(Name = "さトグル")]
        SaToggle,

        [Display(Name = "たトグル")]
        TaToggle,

        [Display(Name = "なトグル")]
        NaToggle,

        [Display(Name = "はトグル")]
        HaToggle,

        [Display(Name = "まトグル")]
        MaToggle,

        [Display(Name = "やトグル")]
        YaToggle,

        [Display(Name = "らトグル")]
        RaToggle,

        /// <summary>
        /// WaToggle is the last kana row at 9; AbcToggle follows at 10.
        /// </summary>
        [Display(Name = "わトグル")]
        WaToggle,

        /// <summary>
        ///ABC
        /// </summary>
        [Display(Name = "ABCトグル")]
        AbcToggle,
    }
}
