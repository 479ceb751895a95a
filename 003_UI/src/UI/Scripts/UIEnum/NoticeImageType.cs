using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// お知らせ画像タイプ
    /// </summary>
    public enum NoticeImageType {

        /// <summary>
        /// Gacha
        /// </summary>
        [Display(Name = "Gch")]
        Gacha,

        /// <summary>
        /// NoShop
        /// </summary>
        [Display(Name = "NoSh")]
        Shop,

        /// <summary>
        /// NoNo
        /// </summary>
        [Display(Name = "NoNo")]
        Info,

        /// <summary>
        /// EventBanner
        /// </summary>
        [Display(Name = "Event")]
        Event,
    }
}
