/*
 * Shows a popup for swapping party members. Bind stores the view model in a reactive property, and
 * Start's subscription runs Initialize when a non-null value arrives; Initialize wires the close,
 * sort and sort-order controls and shows the sort name. Open activates the object and plays the
 * open animation, and only after that does it rebuild the thumbnail list on each emission. Close
 * plays the close animation, deactivates the object and calls Close on the concrete view model, so
 * Bind must receive a PartyCompositionSwapViewModel.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Character.Common;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.PageViewModels.Popup.SubPage;
using UI.Scripts.PageViewModels.UnitPage.SortFilter;
using UI.Scripts.Parts;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UI.Scripts.Settings.Sound;

namespace UI.Scripts.SubPage
{
    public class PartyCompositionSwapView : Parts.Popup
    {
        [SerializeField]
        private Button _sortButton = default;

        [SerializeField]
        private Text _sortNameText = default;

        [SerializeField]
        private Toggle _sortOrderToggle = default;

        [SerializeField]
        private NodeFactory _slideListEViewNode = default;

        [SerializeField]
        private Button _closeButton = default;

        [SerializeField]
        private Animator _popupAnimation = default;

        private CharacterSortFilterViewModel _characterSortFilterViewModel = default;
        /// <summary>
        /// Null until Bind runs; Open reads Value directly, so Bind must come before Open.
        /// </summary>
        private readonly ReactiveProperty<IPartyCompositionSwapViewModel> _partyCompositionSwapViewModel =
            new ReactiveProperty<IPartyCompositionSwapViewModel>();
        
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        public void Bind(IPartyCompositionSwapViewModel viewModel)
        {
            _partyCompositionSwapViewModel.Value = viewModel;
        }
        
        private void Initialize(IPartyCompositionSwapViewModel viewModel)
        {
            // The click is forwarded to the view model, which decides how the popup is closed.
            _closeButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickCloseButton());
            
            ObserveViewModel();
            ObserveSortOrderToggle(viewModel);
        }

        private void ObserveSortOrderToggle(IPartyCompositionSwapViewModel partyCompositionSwapViewModel)
        {
            _sortOrderToggle.OnValueChangedAsObservable()
                .Subscribe(_ =>
                {
                    // Reads the toggle's current isOn state rather than the emitted value: on maps
                    // to Ascending and off to Descending.
                    var sortOrder = OnChangeSortOrderToggle();
                    partyCompositionSwapViewModel.OnClickSortOrderToggle(sortOrder);
                })
                .AddTo(this);
        }

        private void ObserveViewModel()
        {
            // Reads Value at click time, so a later Bind changes which view model receives sort
            // clicks.
            _sortButton.OnClickAsObservable().Subscribe(_ =>
                _partyCompositionSwapViewModel.Value.OnClickSortButton()
            ).AddTo(this);

            // Pushes each SortName emission into the sort label text.
            _partyCompositionSwapViewModel.Value.SortName.SubscribeToText(_sortNameText).AddTo(this);
            _partyCompositionSwapViewModel.Value.SortName
                .Subscribe(sortName => { _sortNameText.text = sortName; })
                .AddTo(this);
        }

        private SortOrder OnChangeSortOrderToggle()
        {
            return _sortOrderToggle.isOn ? SortOrder.Ascending : SortOrder.Descending;
        }

        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
            // Subscribed only after the open animation finishes, so the list is first built once
            // the popup is fully open.
            _partyCompositionSwapViewModel.Value.CharacterThumbnailList
                .Subscribe(UpdateSelectView).AddTo(this);
        }

        public override IEnumerator Close()
        {
            // Deactivates the object only after the close animation, then tells the view model
            // that the popup has closed.
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
            ((PartyCompositionSwapViewModel)_partyCompositionSwapViewModel.Value).Close();
        }

        public void UpdateSelectView(List<ICommonThumbnailCharacterStatusViewModel> viewModelList)
        {
            // Each emission rebinds the whole SlideListEView with the new thumbnail list.
            var node = _slideListEViewNode.Instance;
            node.GetComponent<SlideListEView>().Bind(viewModelList);
        }

        private void Start()
        {
            // ViewModel受け取り(ViewModelからのBind待ち)
            _partyCompositionSwapViewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }
    }
}
