/*
 * Holds the on/off flag for each ability filter type and signals changes through OnChange. The
 * dictionary constructor keeps the caller's dictionary by reference, so edits made through either
 * side are visible to both. Both button handlers only emit a signal and leave the flags untouched.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter
{
    public class CharacterAbilityTypeViewModel : ICharacterAbilityTypeViewModel
    {
        Subject<Unit> _onChange = new Subject<Unit>();

        public CharacterAbilityTypeViewModel(Dictionary<CharacterAbillityFilterType, bool> characterAbilityFilter)
        {
            CharacterAbilityFilter = characterAbilityFilter;
        }

        public CharacterAbilityTypeViewModel()
        {
            // Field initializers run before the constructor body, so DEFAULT_FILTER is already
            // filled here. Copying it keeps the defaults unchanged when the flags are edited.
            CharacterAbilityFilter = new Dictionary<CharacterAbillityFilterType, bool>(DEFAULT_FILTER);
        }

        public IObservable<Unit> OnChange { get { return _onChange; } }

        public Dictionary<CharacterAbillityFilterType, bool> CharacterAbilityFilter { get; private set; }

        /// <summary>
        /// Every ability type starts set to false.
        /// </summary>
        readonly Dictionary<CharacterAbillityFilterType, bool> DEFAULT_FILTER =
            new Dictionary<CharacterAbillityFilterType, bool>
            {
                { CharacterAbillityFilterType.Attack, false },
                { CharacterAbillityFilterType.Defense, false },
                { CharacterAbillityFilterType.Heal, false },
                { CharacterAbillityFilterType.Tricky, false },
                { CharacterAbillityFilterType.Balance, false }
            };

        public void OnClickResetButton()
        {
            // Reset only notifies subscribers. Clearing or restoring the flags is left to whoever
            // listens.
            _onChange.OnNext(Unit.Default);
        }

        public void OnClickChangeButton()
        {
            _onChange.OnNext(Unit.Default);
        }
    }
}
