/*
 * Grade filter state as a dictionary from grade type to on or off. An OnChange stream emits Unit,
 * and reset and change handlers sit beside it.
 */
using System.Collections.Generic;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterGradeFilterViewModel
    {
        IObservable<Unit> OnChange { get; }

        Dictionary<CharacterGradeType, bool> GradeFilter { get; }

        void OnClickResetButton();

        void OnClickChangeButton();
    }
}
