using Program.Scripts.Utils;
using UnityEngine;

namespace UI.Scripts.UIEnum {

    /// <summary>
    /// キャラリミットブレイク状態列挙
    /// </summary>
    public enum CharacterBreakLimitState {

        /// <summary>
        /// Values 0 to 3 follow declaration order; BaseSelect is the default.
        /// </summary>
        BaseSelect, //ベースキャラ選択
        MaterialSelect, //素材キャラ選択
        ConfirmationBreakLimit, //素材キャラ確認
        NoMaterial, // 素材なし（売却画面への遷移用）
    }
}
