/*
 * Backs the character sort/filter popup with a BehaviorSubject that it shares with the page that
 * opened it. Reads return the subject's current condition. A confirmed change builds a new
 * condition from the popup's choices and pushes it into the subject, which updates the opener's
 * subscribers.
 */
using System.Collections.Generic;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.Character
{
    public class CharacterSortFilterDataViewModel : ICharacterSortFilterDataViewModel
    {
        private readonly BehaviorSubject<CharacterSortFilter> _sortFilterStream;
        
        public CharacterSortFilterDataViewModel(BehaviorSubject<CharacterSortFilter> sortFilterStream,CharacterSortEnums.PageType pageType)
        {
            _sortFilterStream = sortFilterStream;
            PageType = pageType;
        }
        /// <summary>
        /// Read on each access, so it reflects the latest pushed condition rather than the one
        /// present when this object was created.
        /// </summary>
        public CharacterSortFilter CharacterSortFilter => _sortFilterStream.Value;
        
        public CharacterSortEnums.PageType PageType { get; }
        
        // リセットボタン
        public void OnClickResetButton()
        {
        }

        // 変更する
        public void OnClickChangeButton(CharacterSortType sortType,Dictionary<WorldType, bool> worldType,
            Dictionary<CharacterGradeType, bool> gradeType,
            Dictionary<CharacterAttributeType, bool> manaType,
            Dictionary<CharacterAbillityFilterType, bool> abillityType)
        {
            CharacterSortFilter current = _sortFilterStream.Value;
            // The sort order is copied from the current condition. The popup's choices only
            // replace the sort type and the world, grade, attribute and ability filters.
            CharacterSortFilter newFilter =
                CharacterSortFilter.FromUiConditions(PageType, sortType, current.SortOrder,
                    worldType, gradeType, manaType, abillityType);
            
            _sortFilterStream.OnNext(newFilter);
        }

    }
}
