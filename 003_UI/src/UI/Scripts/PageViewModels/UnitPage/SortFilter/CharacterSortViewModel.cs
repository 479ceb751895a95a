/*
 * Holds the chosen sort type in a plain property and emits a Unit on OnChange for both reset and
 * change presses; neither press alters SortType here.
 */
using Program.Scripts.Domains.Character.CharacterSortFilter.Comparer;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageViewModels.UnitPage.SortFilter.CharacterSortConditions;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UnityEngine;
using UniRx;

namespace UI.Scripts.PageViewModels.UnitPage.SortFilter
{
    public class CharacterSortViewModel : ICharacterSortViewModel
    {
        /// <summary>
        /// Subscribers to OnChange cannot tell a reset from a change, since both emit the same Unit
        /// value.
        /// </summary>
        private Subject<Unit> _onChange = new Subject<Unit>();

        public CharacterSortViewModel()
        {
        }

        public IObservable<Unit> OnChange => _onChange;

        public CharacterSortType SortType { get; set; }

        public void OnClickResetButton()
        {
            _onChange.OnNext(Unit.Default);
        }

        public void OnClickChangeButton()
        {
            _onChange.OnNext(Unit.Default);
        }
    }
}
