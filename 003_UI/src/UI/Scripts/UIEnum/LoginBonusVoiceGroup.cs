using UnityEngine;
using Program.Scripts.Utils;
using UI.Scripts.Sound;

namespace UI.Scripts.UIEnum {
    /// <summary>
    /// No explicit values: Standing is 0 and Comeback is 12. Inserting a member mid-list renumbers
    /// everything after it, so add new groups at the end if values are stored.
    /// </summary>
    public enum LoginBonusVoiceGroup {

        /// <summary>
        /// 常設ログボ
        /// </summary>
        Standing,

        /// <summary>
        /// お正月キャンペーンログボ
        /// </summary>
        Newyear,

        /// <summary>
        /// ハロウィンキャンペーンログボ
        /// </summary>
        Halloween,

        /// <summary>
        /// クリスマスキャンペーンログボ
        /// </summary>
        Xmas,

        /// <summary>
        /// 一周年キャンペーンログボ
        /// </summary>
        Oneyear,

        /// <summary>
        /// リリース記念ログボ
        /// </summary>
        Release,

        /// <summary>
        /// バレンタインキャンペーンログボ
        /// </summary>
        Valentine,

        /// <summary>
        /// 天女祭キャンペーンログボ
        /// </summary>
        Weaverfestival,

        /// <summary>
        /// ジューンブライトキャンペーンログボ
        /// </summary>
        Junebride,

        /// <summary>
        /// 夏祭りキャンペーンログボ
        /// </summary>
        Summerfestival,

        /// <summary>
        /// TGSキャンペーンログボ
        /// </summary>
        Tgs,

        /// <summary>
        /// 初心者応援ログボ
        /// </summary>
        Beginner,

        /// <summary>
        /// 帰還歓迎ログボ
        /// </summary>
        Comeback,
    }
}
