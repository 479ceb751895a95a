/*
 * Carries the current CharacterSortFilter and the page type it is shown for, and takes the user's
 * final choices back in one call.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterSortFilterDataViewModel
    {
        /// <summary>
        /// ソートフィルターの情報
        /// </summary>
        CharacterSortFilter CharacterSortFilter { get; }
        
        /// <summary>
        /// 表示するPageの種別
        /// </summary>
        CharacterSortEnums.PageType PageType { get; }

        void OnClickResetButton();

        /// <summary>
        /// The whole result arrives at once: one sort type plus one on-or-off dictionary each for
        /// world, grade, attribute and ability. The attribute dictionary is named manaType.
        /// </summary>
        void OnClickChangeButton(
            CharacterSortType sortType,
            Dictionary<WorldType, bool> worldType,
            Dictionary<CharacterGradeType, bool> gradeType,
            Dictionary<CharacterAttributeType, bool> manaType,
            Dictionary<CharacterAbillityFilterType, bool> abillityType
        );
    }
}
