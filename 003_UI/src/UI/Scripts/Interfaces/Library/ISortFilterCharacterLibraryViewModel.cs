/*
 * Contract for the character library's sort and filter panel. OnClickChangeButton takes the chosen
 * CharacterSortType and four selection maps, each mapping a filter value to whether it is ticked.
 * CurrentSortFilter exposes a CharacterSortFilter for reading, and OnClickCloseButton closes the
 * panel.
 */
using System.Collections.Generic;
using UI.Scripts.PageViewModels.Library;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;

namespace UI.Scripts.Interfaces.Library
{
    public interface ISortFilterCharacterLibraryViewModel
    {
        void OnClickChangeButton(CharacterSortType characterSortType,
            Dictionary<AcquiredType, bool> acquiredTypeSelection, Dictionary<SortFilterGradeType, bool> filterGradeSelection,
            Dictionary<CharacterAttributeType, bool> manaTypeSelection, Dictionary<CharacterAbillityFilterType, bool> unitTypeSelection);

        void OnClickCloseButton();

        CharacterSortFilter CurrentSortFilter { get; }
    }
}
