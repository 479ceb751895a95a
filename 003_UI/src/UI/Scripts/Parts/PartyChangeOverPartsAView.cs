/*
 * Shows a pager of parties driven by a view model: name labels, page icons, previous/next buttons
 * and a picker scroll rect. Bind puts the view model into a reactive property, and Start runs
 * Initialize for each non-null value it holds, including one set before Start. Initialize restores
 * the last selected index saved in PlayerPrefs for the game user. It then keeps the labels, the
 * highlighted page icon, the saved index and the scroll position in step with the view model's
 * Type and SelectedPartyIndex. Button clicks and drag ends report back to the view model, which
 * owns the selected index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Extensions;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.UIEnum;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Parts
{
    public class PartyChangeOverPartsAView : MonoBehaviour
    {
        /// <summary>
        /// Filled with the party type's display name and a 1-based slot number.
        /// </summary>
        private const string PARTY_NAME_FORMAT = "{0}パーティ{1}";
        private const string ARENA_PARTY_NAME = "アリーナパーティ";
        /// <summary>
        /// PlayerPrefs key built per game user, so each account keeps its own last selected party.
        /// </summary>
        private const string SELECTED_PARTY_INDEX = "SelectedPartyIndex_{0}";

        [SerializeField]
        private List<Text> _partyNameTextList = null;
        [SerializeField]
        private List<Image> _currentPageIconList = null;
        [SerializeField]
        private GameObject _pageIconNode = null;
        [SerializeField]
        private Picker.PickerScrollRect _pageScrollLoopRect = null;
        [SerializeField]
        private Button _previousButton = null;
        [SerializeField]
        private Button _nextButton = null;

        /// <summary>
        /// Optional picker passed to Bind. When it is set, ending a drag on it selects the party at
        /// the sibling index of its selected item.
        /// </summary>
        private Picker.PickerScrollRect _pickerScrollRectParty;

        readonly ReactiveProperty<IPartyChangeOverPartsAViewModel> _viewModel = new ReactiveProperty<IPartyChangeOverPartsAViewModel>();
        public IReadOnlyReactiveProperty<IPartyChangeOverPartsAViewModel> ViewModel => _viewModel;

        /// <summary>
        /// 各挙動のバインドを行う
        /// </summary>
        /// <param name="viewModel"></param>
        public void Bind(IPartyChangeOverPartsAViewModel viewModel, Picker.PickerScrollRect pickerScrollRectParty = null)
        {
            _viewModel.Value = viewModel;
            _pickerScrollRectParty = pickerScrollRectParty;
        }

        /// <summary>
        /// ViewからVM -> Presenterへの情報通知設定
        /// </summary>
        /// <param name="viewModel">バインド対象ViewModel</param>
        private void Initialize(IPartyChangeOverPartsAViewModel viewModel)
        {
            string selectedPartyIndexKey = string.Format(SELECTED_PARTY_INDEX, viewModel.GameUserID.Value);
            // Nothing is restored the first time for a user; the view model's own starting index
            // then applies.
            if (PlayerPrefs.HasKey(selectedPartyIndexKey))
            {
                int selectedIndex = PlayerPrefs.GetInt(selectedPartyIndexKey);
                _pageScrollLoopRect.initialPositionItemIndex = selectedIndex;
                viewModel.UpdateIndex(selectedIndex);
            }

            viewModel.Type.Subscribe(type => { SetPartyInformationView(type); }).AddTo(this);

            // viewModelで設定されているIndexからアイコンを切り替えを行う
            viewModel.SelectedPartyIndex.Subscribe(index =>
            {
                // Each index change moves the icon highlight, saves the index at once, and scrolls
                // without animation to that label's PickerItem. The index must be valid for both
                // the icon list and the label list.
                SwitchSelectedPartyIcon(index);
                PlayerPrefs.SetInt(selectedPartyIndexKey, index);
                PlayerPrefs.Save();

                _pageScrollLoopRect.ScrollTo(_partyNameTextList[index].GetComponent<Picker.PickerItem>(), false);
            }).AddTo(this);

            // Clicks only call the view model; the resulting index change comes back through the
            // SelectedPartyIndex subscription above.
            _previousButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickPreviousButton();
            });

            _nextButton.OnClickAsObservable(30).Subscribe(_ =>
            {
                viewModel.OnClickNextButton();
            });

            // Called once every subscription above is in place, so anything the view model emits
            // from here on is shown.
            viewModel.OnInitComplete();

            if (_pickerScrollRectParty != null)
            {
                var behavior = _pickerScrollRectParty.GetComponent<ScrollRectBehaviour>();
                behavior.IsEndDrag.Subscribe(x =>
                {
                    UpdateIndex(_pickerScrollRectParty.selectedPickerItem.transform.GetSiblingIndex());
                }).AddTo(this);
            }
        }

        void SetPartyInformationView(PartyType type)
        {
            // For Arena the page icons and arrows are hidden and every label gets the same arena
            // name. For other types, label i reads the display name, then パーティ, then i+1; for
            // example, index 2 ends in パーティ3.
            _pageIconNode.gameObject.SetActive(type != PartyType.Arena);
            _previousButton.gameObject.SetActive(type != PartyType.Arena);
            _nextButton.gameObject.SetActive(type != PartyType.Arena);

            foreach (var v in _partyNameTextList.Select((Text, index) => new { Text, index }))
            {
                if (type == PartyType.Arena)
                {
                    v.Text.text = ARENA_PARTY_NAME;
                    continue;
                }
                v.Text.text = string.Format(PARTY_NAME_FORMAT, type.ToDisplayName(), v.index + 1);
            }
        }

        /// <summary>
        /// 選択されているパーティのアイコンを切り替える
        /// </summary>
        /// <param name="index"></param>
        void SwitchSelectedPartyIcon(int index)
        {
            // Turns off the first icon that is active in the hierarchy before lighting the one at
            // index, so only one highlight stays on while this method is the only thing changing
            // them.
            var selectedIcon = _currentPageIconList.FirstOrDefault(icon => icon.gameObject.activeInHierarchy);
            if (selectedIcon != null)
            {
                selectedIcon.gameObject.SetActive(false);
            }

            _currentPageIconList[index].gameObject.SetActive(true);
        }

        void Start()
        {
            // Skips null so Initialize runs only for a real view model. ReactiveProperty replays
            // its current value, so a Bind made before Start is still picked up.
            _viewModel.Where(x => x != null).Subscribe(Initialize).AddTo(this);
        }

        public void UpdateIndex(int index)
        {
            // Needs Bind to have set a view model; the picker's drag-end handler also calls this.
            _viewModel.Value.UpdateIndex(index);
        }
    }
}
