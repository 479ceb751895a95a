/*
 * A settable character sort type with an OnChange stream that emits Unit, plus reset and change
 * handlers.
 */
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.Interfaces.Character
{
    public interface ICharacterSortViewModel
    {
        IObservable<Unit> OnChange { get; }

        CharacterSortType SortType { get; set; }

        void OnClickResetButton();

        void OnClickChangeButton();
    }
}
