/*
 * None is 0; CommonSE1 to CommonSE6 take values 1 to 6, so each member's value equals its suffix.
 */
using UnityEngine;
using UI.Scripts.Sound;

namespace UI.Scripts.UIEnum
{
    public enum SoundTypeCommon
    {
        // 未設定
        None,

        // 指定なしの再生
        CommonSE1,

        // カードめくりその1（決定のSE）
        CommonSE2,

        // カードめくりその2
        CommonSE3,

        // 決定キャンセルなしの通常の選択肢
        CommonSE4,

        // 進む、次へ
        CommonSE5,

        // 特別な選択肢
        CommonSE6,
    }
}
