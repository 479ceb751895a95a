/*
 * Applies the character sort and filter dialog's choices to a BehaviorSubject passed in from
 * outside. Anything subscribed to that subject, such as list thumbnails, receives each new
 * CharacterSortFilter. CurrentSortFilter reads the subject's latest value.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.Library
{
    public class SortFilterCharacterLibraryViewModel : ISortFilterCharacterLibraryViewModel
    {
        private readonly BehaviorSubject<CharacterSortFilter> _sortFilterStream;

        public SortFilterCharacterLibraryViewModel(BehaviorSubject<CharacterSortFilter> sortFilterStream)
        {
            _sortFilterStream = sortFilterStream;
        }

        public void OnClickChangeButton(
            CharacterSortType characterSortType,
            Dictionary<AcquiredType, bool> acquiredTypeSelection,
            Dictionary<SortFilterGradeType, bool> filterGradeSelection,
            Dictionary<CharacterAttributeType, bool> manaTypeSelection,
            Dictionary<CharacterAbillityFilterType, bool> unitTypeSelection)
        {
            // The dialog does not choose the sort order, so it is carried over from the current
            // filter. Every other condition is replaced by the dialog's selections.
            var before = _sortFilterStream.Value;
            var after = CharacterSortFilter.FromUiConditions(
                characterSortType,
                before.SortOrder,
                acquiredTypeSelection,
                filterGradeSelection,
                manaTypeSelection,
                unitTypeSelection);
            // Emits even when nothing changed, so subscribers get a new value on every press.
            _sortFilterStream.OnNext(after);
        }

        public void OnClickCloseButton()
        {
        }

        public CharacterSortFilter CurrentSortFilter => _sortFilterStream.Value;
    }
}
