/*
 * Attribute filter window: each CharacterAttributeType maps to an on/off flag that the attribute
 * filter specification reads. The window has reset and apply handlers and an OnChange stream.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterAttributeFilterViewModel
    {
        /// <summary>
        /// The signal carries only Unit, so the current flags must be read from the dictionary.
        /// </summary>
        IObservable<Unit> OnChange { get; }
        
        /// <summary>
        /// キャラクター属性フィルタ仕様用のフィルタデータ受け渡し
        /// </summary>
        Dictionary<CharacterAttributeType, bool> CharacterAttributeFilter { get; }
            
        /// <summary>
        /// キャラクター属性詳細ウィンドウ リセットボタン
        /// </summary>
        void OnClickResetButton();

        /// <summary>
        /// キャラクター属性詳細ウィンドウ 決定ボタン
        /// </summary>
        void OnClickChangeButton();

    }
}
