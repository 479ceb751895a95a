using Program.Scripts.Utils;
using UnityEngine;


namespace UI.Scripts.UIEnum {

    /// <summary>
    /// キャラ強化状態列挙
    /// </summary>
    public enum CharacterEnhanceState {
        /// <summary>
        /// ベースキャラ選択
        /// </summary>
        [Display(Name = "ベースキャラ選択")]

        ChoiceBase,

        /// <summary>
        /// 素材キャラ選択
        ///  </summary>
        [Display(Name = "素材キャラ選択")]

        ChoiceMaterials,

        /// <summary>
        /// 素材キャラ確認
        /// </summary>
        [Display(Name = "素材キャラ確認")]

        ConfirmationEnhance,
    }
}
