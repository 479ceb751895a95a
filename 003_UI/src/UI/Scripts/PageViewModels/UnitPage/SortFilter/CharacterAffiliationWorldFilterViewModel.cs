/*
 * Holds the on/off flag for each affiliation world category and signals changes through OnChange.
 * The dictionary constructor shares the caller's dictionary by reference. Both button handlers
 * only emit a signal and do not change any flag.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter
{
    public class CharacterAffiliationWorldFilterViewModel : ICharacterAffiliationWorldFilterViewModel
    {
        Subject<Unit> _onChange = new Subject<Unit>();

        public CharacterAffiliationWorldFilterViewModel(Dictionary<CharacterAffiliationWorldCategory, bool> characterAffiliationWorldFilter)
        {
            CharacterAffiliationWorldFilter = characterAffiliationWorldFilter;
        }

        public CharacterAffiliationWorldFilterViewModel()
        {
            // DEFAULT_FILTER is initialized before this body runs, and copying it keeps the
            // defaults unchanged when the flags are edited.
            CharacterAffiliationWorldFilter = new Dictionary<CharacterAffiliationWorldCategory, bool>(DEFAULT_FILTER);
        }

        public IObservable<Unit> OnChange { get { return _onChange; } }

        public Dictionary<CharacterAffiliationWorldCategory, bool> CharacterAffiliationWorldFilter { get; private set; }

        /// <summary>
        /// Both categories start set to false.
        /// </summary>
        readonly Dictionary<CharacterAffiliationWorldCategory, bool> DEFAULT_FILTER =
            new Dictionary<CharacterAffiliationWorldCategory, bool>
            {
                { CharacterAffiliationWorldCategory.Neoland, false },
                { CharacterAffiliationWorldCategory.Mystrea, false }
            };

        public void OnClickResetButton()
        {
            // Only notifies subscribers. The flags in the dictionary are left as they are.
            _onChange.OnNext(Unit.Default);
        }

        public void OnClickChangeButton()
        {
            _onChange.OnNext(Unit.Default);
        }
    }
}
