/*
 * Backs the base-character selection list of the break-limit page from the shared state store. The
 * sort name and the sort-order toggle both work on the store's base sort filter. Each list
 * emission is turned into fresh thumbnail view models wired to the store's parties, selected base
 * character and sort filter. The owned and maximum character counts come from the player's held
 * data.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Extensions;
using Program.Scripts.Domains.Character.BreakLimit;
using Program.Scripts.Domains.MyData;
using UI.Scripts.Interfaces.Character.BreakLimit;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.Parts.PartsViewModels.Common;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.PageViewModels.Character.BreakLimit
{
	public class BreakLimitSelectCharacterViewModel : IBreakLimitSelectCharacterViewModel
	{
		private readonly CharacterBreakLimitStateStore _stateStore;

		public BreakLimitSelectCharacterViewModel(CharacterBreakLimitStateStore stateStore)
		{
			_stateStore = stateStore;
		}

		public IObservable<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList =>
			_stateStore.BaseSelectCharacterList
				.Select(sortedList =>
				{
					// A null or empty list maps to null, not to an empty list, so subscribers must
					// handle a null emission.
					if (sortedList == null || !sortedList.Any())
					{
						return null;
					}

					// Each emission rebuilds every thumbnail, passing the same store streams to
					// all of them, so they share one selection and one sort filter.
					return sortedList
						.Select(character => new BreakLimitBaseCharacterThumbnailViewModel(character, _stateStore.HavingParties, _stateStore.BaseSelectCharacter,
							_stateStore.BaseSortFileter))
						.Cast<ICommonCharacterThumbnailViewModel>()
						.ToList();
				});

		public IObservable<string> SortName => _stateStore.BaseSortFileter.Select(x => x.SortType.ToDisplayName());
		public IObservable<int> CurrentCharacterCount => HavingData.Instance.HavingCharacterCount;
		public IObservable<int> MaxCharacterCount => HavingData.Instance.MaxPossesion.Select(x => x.Character);
		public IPlusButtonViewModel PlusButtonViewModel => new CharacterPlusButtonViewModel();

		public void OnClickSortButton()
		{
			var transition = PopupController.Instance.GetTransition<PageTransitions.Popup.SubPage.SortFilterCharacterTransition>();
			// The popup receives the store's sort filter itself, together with the page type for
			// this list.
			transition.Initialize(_stateStore.BaseSortFileter, CharacterSortEnums.PageType.BreakLimitBaseSelect);
			SingletonMonoBehaviour<Parts.TransitionController>.Instance.Transition(transition);
		}

		public void OnClickEnhanceButton() { }

		public void OnClickEvolutionButton() { }

		public void OnClickSortOrderToggle(SortOrder order)
		{
			// The new filter is built from the current value with only the order changed, then
			// pushed back, which also makes SortName emit again.
			_stateStore.BaseSortFileter.OnNext(_stateStore.BaseSortFileter.Value.WithSortOrder(order, CharacterSortEnums.PageType.BreakLimitBaseSelect));
		}
	}
}
