/*
 * Holds the on/off flag for each of seven grades and signals changes through OnChange. The
 * dictionary constructor shares the caller's dictionary by reference. Both button handlers only
 * emit a signal and leave every flag as it was.
 */
using System.Collections.Generic;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter
{
    public class CharacterGradeFilterViewModel : ICharacterGradeFilterViewModel
    {
        Subject<Unit> _onChange = new Subject<Unit>();

        public CharacterGradeFilterViewModel(Dictionary<CharacterGradeType, bool> gradeFilter)
        {
            GradeFilter = gradeFilter;
        }

        public CharacterGradeFilterViewModel()
        {
            // DEFAULT_FILTER is already populated by its initializer here. Copying it lets the
            // grade flags change without altering the defaults.
            GradeFilter = new Dictionary<CharacterGradeType, bool>(DEFAULT_FILTER);
        }

        public IObservable<Unit> OnChange { get { return _onChange; } }

        public Dictionary<CharacterGradeType, bool> GradeFilter { get; private set; }

        /// <summary>
        /// Every grade from Grade1 through Grade7 starts set to false.
        /// </summary>
        readonly Dictionary<CharacterGradeType, bool> DEFAULT_FILTER =
            new Dictionary<CharacterGradeType, bool>
            {
                { CharacterGradeType.Grade1, false },
                { CharacterGradeType.Grade2, false },
                { CharacterGradeType.Grade3, false },
                { CharacterGradeType.Grade4, false },
                { CharacterGradeType.Grade5, false },
                { CharacterGradeType.Grade6, false },
                { CharacterGradeType.Grade7, false }
            };

        public void OnClickResetButton()
        {
            // Only notifies subscribers. This method does not clear any grade flag.
            _onChange.OnNext(Unit.Default);
        }

        public void OnClickChangeButton()
        {
            _onChange.OnNext(Unit.Default);
        }
    }
}
