/*
 * Holds the on/off flag for each attribute type, including None and Normal, and signals changes
 * through OnChange. The dictionary constructor shares the caller's dictionary by reference. Both
 * button handlers only emit a signal, and neither touches the flags.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter
{
    public class CharacterAttributeFilterViewModel : ICharacterAttributeFilterViewModel
    {
        Subject<Unit> _onChange = new Subject<Unit>();

        public CharacterAttributeFilterViewModel(Dictionary<CharacterAttributeType, bool> characterAttributeFilter)
        {
            CharacterAttributeFilter = characterAttributeFilter;
        }

        public CharacterAttributeFilterViewModel()
        {
            // DEFAULT_FILTER is set by its field initializer before this runs. The copy lets the
            // flags change without altering the defaults.
            CharacterAttributeFilter = new Dictionary<CharacterAttributeType, bool>(DEFAULT_FILTER);
        }

        public IObservable<Unit> OnChange { get { return _onChange; } }

        public Dictionary<CharacterAttributeType, bool> CharacterAttributeFilter { get; private set; }

        /// <summary>
        /// Seven entries, each starting false. Convert in AttributeFilterConverter maps these enum
        /// values to bit flags.
        /// </summary>
        readonly Dictionary<CharacterAttributeType, bool> DEFAULT_FILTER =
            new Dictionary<CharacterAttributeType, bool>
            {
                { CharacterAttributeType.None, false },
                { CharacterAttributeType.Red, false },
                { CharacterAttributeType.Blue, false },
                { CharacterAttributeType.Green, false },
                { CharacterAttributeType.Black, false },
                { CharacterAttributeType.White, false },
                { CharacterAttributeType.Normal, false }
            };

        public void OnClickResetButton()
        {
            // Only notifies subscribers. Resetting the flags is left to listeners.
            _onChange.OnNext(Unit.Default);
        }

        public void OnClickChangeButton()
        {
            _onChange.OnNext(Unit.Default);
        }
    }
}
