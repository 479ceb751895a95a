/*
 * Character list for the equipment setting screen. The nodes it is given are sorted and filtered
 * through a CharacterSortFilterViewModel and published as thumbnails. The list is rebuilt from the
 * current conditions after a sort-filter change, a sort-order toggle, or an equipment change after
 * the first notification. Thumbnail clicks from every node are merged into one stream, and the
 * last tapped node is exposed as TapBaseCharacterViewModel. The constructor must assign
 * CharacterList and create the sort-filter view model before the first sort, because
 * ExecuteSortAndFilter reads both.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Domains.MyData;
using Program.Scripts.Extensions;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment.Set;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageViewModels.UnitPage;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Character;
using UniRx;
using UnityEngine;


namespace UI.Scripts.PageViewModels.Equipment.Set
{
	public class EquipmentSetViewModel : IEquipmentSetViewModel
	{
		private GameObject _loadingShortGameObject;
		private readonly IPlusButtonViewModel _plusButtonViewModel;
		private readonly ReactiveProperty<List<ICommonCharacterThumbnailViewModel>> _characterThumbnailList;
		private readonly CharacterSortFilterViewModel _characterSortFilterViewModel;

		/// <summary>
		/// Last character node whose thumbnail was tapped; null until the first tap.
		/// </summary>
		private readonly ReactiveProperty<CharacterListNodeViewModel> _tapBaseCharacterViewModel = new ReactiveProperty<CharacterListNodeViewModel>();
		public readonly ReactiveProperty<CharacterDetail> ChoiceBase = new ReactiveProperty<CharacterDetail>();
		private readonly ReactiveProperty<IHavePointHeaderAViewModel> _havePointHeaderAViewModel = new ReactiveProperty<IHavePointHeaderAViewModel>();

		/// <summary>
		/// Starts descending and is passed to every sort until OnClickSortOrderToggle changes it.
		/// </summary>
		private SortOrder _sortOrder = SortOrder.Descending;

		public EquipmentSetViewModel(
			List<CharacterListNodeViewModel> characterlList,
			int havingCharacterCount,
			IHavePointHeaderAViewModel havePointHeaderAViewModel,
			IPlusButtonViewModel plusButtonViewModel,
			Program.Scripts.Domains.Equipment.Equipments equipments,
			GameObject view)
		{
			// Must be set before the first ExecuteSortAndFilter call below, which reads
			// CharacterList.
			CharacterList = characterlList;
			_characterSortFilterViewModel = CreateCharacterSortFilterViewModel();
			// The first list is built here, using the default sort-filter conditions and
			// descending order.
			_characterThumbnailList = new ReactiveProperty<List<ICommonCharacterThumbnailViewModel>>(ExecuteSortAndFilter());

			// Each change confirmed in the sort-filter popup rebuilds the thumbnail list.
			_characterSortFilterViewModel.OnClickChangeButtonAsObservable().Subscribe(sortCondition =>
			{
				_characterThumbnailList.Value = ExecuteSortAndFilter().Cast<ICommonCharacterThumbnailViewModel>().ToList();
			});

			// Display name of the sort type from each sort-filter change.
			SortName = _characterSortFilterViewModel.OnClickChangeButtonAsObservable().Select(sortViewModel => sortViewModel.CharacterSortViewModel.SortType.ToDisplayName()).ToReadOnlyReactiveProperty();

			// Gives every node the sort type from each sort-filter change.
			CharacterList.ForEach(item => item.SetSortTypeObservable(_characterSortFilterViewModel.OnClickChangeButtonAsObservable().Select(sortViewModel => sortViewModel.CharacterSortViewModel.SortType)));

			HavingCharacterCount = havingCharacterCount;

			ChoiceBase.Subscribe(ChangeBaseCharacterDetail);

			// Must run after CharacterList is set, since it subscribes to each node in that list.
			AllNodeViewModelSubscribe(CharacterList);
			_havePointHeaderAViewModel.Value = havePointHeaderAViewModel;
			_plusButtonViewModel = plusButtonViewModel;
			
			// Skip(1) drops the first notification, so only later equipment changes rebuild the
			// list. AddTo(view) disposes the subscription when the view GameObject is destroyed.
			equipments.OnEquipmentsChanged()
				.Skip(1)
				.Subscribe(_ =>
				{
					_characterThumbnailList.Value = ExecuteSortAndFilter().Cast<ICommonCharacterThumbnailViewModel>().ToList();
				})
				.AddTo(view);
		}

		public IReadOnlyReactiveProperty<IHavePointHeaderAViewModel> HavePointHeaderAViewModel => _havePointHeaderAViewModel;

		public IPlusButtonViewModel PlusButtonViewModel => _plusButtonViewModel;

		/// <summary>
		/// Each read builds a new read-only property that maps the possession limits to the
		/// character limit.
		/// </summary>
		public IReadOnlyReactiveProperty<int> MaxCharacterFrameCount =>
			HavingData.Instance.MaxPossesion.Select(x => x.Character).ToReadOnlyReactiveProperty();

		public IReadOnlyReactiveProperty<CharacterListNodeViewModel> TapBaseCharacterViewModel => _tapBaseCharacterViewModel;

		private CharacterSortFilterViewModel CreateCharacterSortFilterViewModel()
		{
			return new CharacterSortFilterViewModel(
				new CharacterSortViewModel(),
				new CharacterAffiliationWorldFilterViewModel(),
				new CharacterGradeFilterViewModel(),
				new CharacterAttributeFilterViewModel(),
				new CharacterAbilityTypeViewModel()
			);
		}

		private List<CharacterListNodeViewModel> CharacterList { get; set; }

		private int HavingCharacterCount { get; set; }
		public int HavingCharacter
		{
			get
			{
				return HavingCharacterCount;
			}
		}

		/// <summary>
		/// The popup gets the same sort-filter view model, so its changes reach the subscriptions
		/// made in the constructor.
		/// </summary>
		public void OnClickSortButton()
		{
			var transition = PopupController.Instance.GetTransition<SortFilterCharacterTransition>();
			transition.SetSortFilterViewModel(_characterSortFilterViewModel);
			TransitionController.Instance.Transition(transition);
		}

		public IReadOnlyReactiveProperty<List<ICommonCharacterThumbnailViewModel>> CharacterThumbnailList => _characterThumbnailList;
		public IReadOnlyReactiveProperty<string> SortName { get; }

		private List<ICommonCharacterThumbnailViewModel> ExecuteSortAndFilter()
		{
			// Sorting always uses the UnitList page type.
			var pageType = CharacterSortEnums.PageType.UnitList;
			return CharacterSort.ExecuteSortAndFilter(pageType, CharacterList, _characterSortFilterViewModel, _sortOrder).Cast<ICommonCharacterThumbnailViewModel>().ToList();
		}

		public void OnClickSortOrderToggle(SortOrder order)
		{
			// The order is stored first so the rebuild below uses it.
			_sortOrder = order;
			_characterThumbnailList.Value = ExecuteSortAndFilter().Cast<ICommonCharacterThumbnailViewModel>().ToList();
		}

		public void OnClickThumbnail(CharacterListNodeViewModel viewModel)
		{
			_tapBaseCharacterViewModel.Value = viewModel;
		}

		private void ChangeBaseCharacterDetail(CharacterDetail characterDetail)
		{

		}

		public void OnClickCharacterDetailButton(CharacterListNodeViewModel viewModel)
		{
			// A null node is ignored and no transition happens.
			if (viewModel == null) { return; }
			var transition = PopupController.Instance.GetTransition<CharacterDetailATransition>();
			// The detail popup gets the character's unique id and its current lock flag.
			transition.Bind(viewModel.Character.UniqueID, viewModel.Character.UserSettings.IsLock);
			TransitionController.Instance.Transition(transition);
		}

		/// <summary>
		/// Merges the click streams of the nodes in the given list, so a tap on any of them sets
		/// the tapped node. Nodes are taken only from that list.
		/// </summary>
		private void AllNodeViewModelSubscribe(List<CharacterListNodeViewModel> characterList)
		{
			var observables =
				from x in characterList
				select x.OnClickThumbnailViewModelAsObservable();

			Observable.Merge(observables).Subscribe(OnClickThumbnail);
		}
	}
}
