/*
 * Backs the base-character selection list of the evolution page. Each list the store emits becomes
 * thumbnail view models that share the store's parties, selection observer and sort filter, so a
 * tap on a thumbnail reaches the store directly. Sorting runs through that same shared filter,
 * both from the sort popup and from the order toggle, and the sort label follows it.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character.Evolution;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Character.Evolution;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.Parts;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using Program.Scripts.Domains.Character.CharacterSortFilter;
using Program.Scripts.Domains.MyData;
using UniRx;

namespace UI.Scripts.PageViewModels.Character.Evolution
{
    public class CharacterEvolutionSelectViewModel : ICharacterEvolutionSelectViewModel
    {
        private readonly CharacterEvolutionStateStore _stateStore;

        public CharacterEvolutionSelectViewModel(CharacterEvolutionStateStore stateStore)
        {
            _stateStore = stateStore;
        }

        /// <summary>
        /// Rebuilds every thumbnail view model each time the store emits a new sorted list. The
        /// views then receive a new list of new objects rather than updated ones.
        /// </summary>
        public IObservable<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList =>
            _stateStore.BaseSelectCharacterList.Select(sortedList =>
                sortedList.Select(character =>
                    new EvolutionBaseCharacterThumbnailViewModel(character,
                        _stateStore.HavingParties,
                        _stateStore.CharacterSelectObserver,
                        _stateStore.BaseSortFileter)).Cast<ICommonCharacterThumbnailViewModel>().ToList());

        public IObservable<string> SortName => _stateStore.BaseSortFileter
            .Select(x => x.SortType.ToDisplayName());

        public IObservable<int> HavingCharacterCount => HavingData.Instance.HavingCharacterCount;

        /// <summary>
        /// Projects the character field from the possession limits. A new read-only reactive
        /// property wraps this on each access.
        /// </summary>
        public IObservable<int> MaxCharacterCount => HavingData.Instance.MaxPossesion
            .Select(x => x.Character)
            .ToReadOnlyReactiveProperty();

        public IPlusButtonViewModel PlusButtonViewModel => new CharacterPlusButtonViewModel();

        public void OnClickSortButton()
        {
            // The transition must be initialized with the shared filter and the evolution page
            // type before TransitionController runs it. That way the popup edits the same filter
            // this list and its thumbnails watch.
            var t = PopupController.Instance.GetTransition<SortFilterCharacterTransition>();
            t.Initialize(_stateStore.BaseSortFileter, CharacterSortEnums.PageType.Evolution);
            TransitionController.Instance.Transition(t);
        }

        public void OnClickEnchanceButton()
        {
        }

        public void OnClickBreakLimitButton()
        {
        }

        public void OnClickSortOrderToggle(SortOrder order)
        {
            // Derives a new filter from the current value with only the order changed, then pushes
            // it back. This makes SortName and each thumbnail's SortOrder emit again.
            _stateStore.BaseSortFileter.OnNext(_stateStore.BaseSortFileter.Value.WithSortOrder(order,
                CharacterSortEnums.PageType.Evolution));
        }
    }
}
