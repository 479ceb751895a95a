/*
 * Ability type filter window: a dictionary maps each CharacterAbillityFilterType to an on/off flag
 * that the ability specification reads. The window has reset and apply buttons and an OnChange
 * stream.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterAbilityTypeViewModel
    {
        /// <summary>
        /// OnChange carries only Unit, so subscribers read the dictionary again to learn the new
        /// state.
        /// </summary>
        IObservable<Unit> OnChange { get; }
        
        /// <summary>
        /// CharacterAbilitySpecification用フィルタデータ受け渡し
        /// </summary>
        Dictionary<CharacterAbillityFilterType, bool> CharacterAbilityFilter { get; }
            
        /// <summary>
        /// キャラクター能力系統詳細ウィンドウ リセットボタン
        /// </summary>
        void OnClickResetButton();

        /// <summary>
        /// キャラクター能力系統詳細ウィンドウ 決定ボタン
        /// </summary>
        void OnClickChangeButton();

    }
}
