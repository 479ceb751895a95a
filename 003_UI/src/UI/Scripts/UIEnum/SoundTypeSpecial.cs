/*
 * Follows the same scheme as SoundTypeCommon: None is 0 and SpecialSEn has value n, for n from 1
 * to 22.
 */
using UnityEngine;
using UI.Scripts.Sound;


namespace UI.Scripts.UIEnum
{
    public enum SoundTypeSpecial
    {
        // 未設定
        None,

        // ストーリー開始ボタンに使用する
        SpecialSE1,
        /// <summary>
        /// SE2 to SE15 carry no usage note, but their values still match their suffixes; SpecialSE9
        /// is 9.
        /// </summary>
        SpecialSE2,
        SpecialSE3,
        SpecialSE4,
        SpecialSE5,
        SpecialSE6,
        SpecialSE7,
        SpecialSE8,
        SpecialSE9,
        SpecialSE10,
        SpecialSE11,
        SpecialSE12,
        SpecialSE13,
        SpecialSE14,
        SpecialSE15,
        // 反応、2タップ目
        SpecialSE16,
        // 送る
        SpecialSE17,
        // 退場
        SpecialSE18,
        // ファントム出現、単発
        SpecialSE19,
        // ヒュー(飛ぶ時のSE)
        SpecialSE20,
        // スキップ不可の通常ボタン
        SpecialSE21,
        // 撤退ボタンに使用する
        SpecialSE22,
    }
}
