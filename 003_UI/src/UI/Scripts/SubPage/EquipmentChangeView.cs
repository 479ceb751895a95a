/*
 * Popup for choosing which equipment of one slot type a character wears. Bind stores the data;
 * Start waits for a non-null view model before wiring the sort button, order toggle and close
 * button, and Open subscribes to the sort filter so that each change rebuilds the thumbnail list.
 * Tapping a thumbnail sends an attach or detach request through ChangeEquipmentComponent. On
 * success it updates the local equipped-character IDs, refreshes the equipment set view and closes
 * the popup. A short loading overlay is shown while a request is pending.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Program.Scripts.Domains.Equipment;
using Program.Scripts.Components.Equipment;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Page.View;
using UI.Scripts.Utils;
using Program.Scripts.Extensions;
using UI.Scripts.PageTransitions;
using Program.Scripts.Domains.Character;
using UI.Scripts.PageViewModels.Equipment;
using UI.Scripts.UIEnum;
using UniRx;
using System.Linq;


namespace UI.Scripts.SubPage
{
    public class EquipmentChangeView : Parts.Popup
    {
        [SerializeField]
        Animator _popupAnimation;

        [SerializeField]
        Button _closeButton;

        const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField]
        Button _sortButton;

        [SerializeField]
        Text _sortTypeText;

        [SerializeField]
        Toggle _orderToggle;

        [SerializeField]
        NodeFactory _slideListViewNode;

        [SerializeField, Header("サブ課金通貨消費数テーブル。テーブル数は装備品のGradeと同様で Grade 0 はダミーです。")]
        List<int> _useSubCurrencyList;

        Equipments _equipments;
        /// <summary>
        /// This is the filtered, sorted list last shown; AttachEquipment looks up the chosen item
        /// in it.
        /// </summary>
        List<Program.Scripts.Domains.Equipment.Equipment> _equipmentList;

        EquipType _equipType;
        int _uniqueCharacterID;

        /// <summary>
        /// Holds the view model from Bind; the subscription in Start runs Initialize once it holds
        /// a non-null value.
        /// </summary>
        readonly ReactiveProperty<IEquipmentChangeViewModel> _viewModel = new ReactiveProperty<IEquipmentChangeViewModel>();
        List<Character> _characterList = new List<Character>();

        EquipSetView _equipSetView;

        /// <summary>
        /// Non-null while a loading overlay is shown, which stops a second overlay from opening.
        /// </summary>
        GameObject _loadingShortGameObject;

        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);

            // Each sort filter change after the open animation rebuilds the list.
            _equipments.SortFilter
                .Subscribe(value =>
                {
                    UpdateListNode();
                })
                .AddTo(this);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Only stores references; the UI wiring happens in Initialize, which is triggered through
        /// _viewModel.
        /// </summary>
        public void Bind(EquipSetView view, IEquipmentChangeViewModel viewModel, Equipments equipments, List<Character> characters, EquipType type, int uniqueCharacterID)
        {
            _equipSetView = view;
            _viewModel.Value = viewModel;
            _equipments = equipments;
            _equipType = type;
            _uniqueCharacterID = uniqueCharacterID;
            _characterList = characters;
        }

        void Initialize(IEquipmentChangeViewModel viewModel)
        {
            _sortTypeText.text = _equipments.SortFilter.Value.SortType.ToDisplayName();
            _sortButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // The sort popup edits the same SortFilter, so its result reaches the list
                    // through the subscription made in Open.
                    var transition = PopupController.Instance.GetTransition<EquipmentSortTransition>();
                    transition.Bind(_equipments.SortFilter);
                    TransitionController.Instance.Transition(transition);
                })
                .AddTo(this);
        
            _orderToggle.isOn = _equipments.SortFilter.Value.SortOrder == SortOrder.Ascending;
            _orderToggle.OnValueChangedAsObservable()
                .Subscribe(isOn =>
                {
                    var sortOrder = isOn ? SortOrder.Ascending : SortOrder.Descending;
                    // Pushes a new filter with the toggled order, which rebuilds the list.
                    _equipments.SortFilter.OnNext(_equipments.SortFilter.Value.WithSortOrder(sortOrder, PageViewModels.Equipment.EquipmentPageType.EquipmentChangeSelect));
                }).AddTo(this);

            OnClickCloseButton()
                .Subscribe(_ =>
                {
                    // The set view is refreshed before closing so that it reflects any change made
                    // in this popup.
                    _equipSetView.UpdateCurrentEquipment(_equipments);
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);
        }

        void UpdateListNode()
        {
            _sortTypeText.text = _equipments.SortFilter.Value.SortType.ToDisplayName();
            var equipmentListViewModel = new List<ICommonThumbnailEquipmentStatusViewModel>();
            // The sorted list is narrowed to the items this character may wear in this slot.
            _equipmentList = _equipments.EnumurateWithSortFilter(PageViewModels.Equipment.EquipmentPageType.EquipmentChangeSelect).ToList();
            _equipmentList = _equipmentList.Where(equipment => IsAutoFilter(equipment)).ToList();
            foreach (var equipment in _equipmentList)
            {
                var viewModel = new CommonThumbnailEquipmentStatusViewModel(this, equipment, _characterList, _uniqueCharacterID, true, false, false);
                // Keeps the thumbnail's equipped mark in step with changes to the equipping
                // character.
                viewModel.ChangeEquipedCharacter()
                    .Subscribe(id => viewModel.IsEquipmentCharacter.Value = _uniqueCharacterID == id)
                    .AddTo(this);

                // Within 15 frames of a click only that first one is handled, so a double tap does
                // not fire OnClick twice.
                viewModel.ClickObservable().ThrottleFirstFrame(frameCount: 15)
                .Subscribe(_ =>
                {
                    viewModel.OnClick();
                }).AddTo(this);

                viewModel.LongPressObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnLongPress();
                }).AddTo(this);
                
                equipmentListViewModel.Add(viewModel);
            }

            var listView = _slideListViewNode.Instance.GetComponent<SlideListEView>();
            listView.Bind(equipmentListViewModel);
        }

        private bool IsAutoFilter(Program.Scripts.Domains.Equipment.Equipment equipment)
        {
            // Example: for slot type A and character 7, a non-material type-A item equipped by
            // nobody (ID 0) or by 7 passes; an item worn by character 3, a material, or another
            // type does not.
            return !equipment.IsMaterial && (equipment.EquippedCharacterID.Value <= 0 || equipment.EquippedCharacterID.Value == _uniqueCharacterID) && equipment.TypeId == _equipType;
        }

        void Start()
        {
            // A UniRx ReactiveProperty hands over its current value on subscribe, so Initialize
            // runs whether Bind is called before or after Start.
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }

        IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }


        public void OnClickThumbnail(ICommonThumbnailEquipmentStatusViewModel equipment, int uniqueCharacterID)
        {
            // Tapping the item this character wears removes it; tapping any other listed item
            // equips it.
            if (equipment.IsEquipmentCharacter.Value)
            {
                DetachEquipment(equipment, uniqueCharacterID);
            }
            else
            {
                AttachEquipment(equipment, uniqueCharacterID);
            }
        }

        void AttachEquipment(ICommonThumbnailEquipmentStatusViewModel equipment, int uniqueCharacterID)
        {
            StartShortLoading();

            ChangeEquipmentComponent.Instance.AttachEquipment(new Program.Scripts.Domains.Character.ID(uniqueCharacterID), equipment.ID)
            .Subscribe(result =>
            {
                var havingEquipmentList = _equipments.HavingEquipments.ToList();

                int resultCharacterID = result.UniqueID.Value;
                // The item that previously filled this slot for the returned character is cleared
                // first, so only the new item stays marked as theirs.
                var currentCharacterEquipment = havingEquipmentList.Find(x => x.EquippedCharacterID.Value == resultCharacterID && x.TypeId == _equipType);
                if (currentCharacterEquipment != null)
                {
                    currentCharacterEquipment.SetEquipedCharacterID(0);
                }

                equipment.SetEquipedCharacterID(resultCharacterID);

                // The domain item behind the thumbnail is updated too, and the held list is
                // reloaded with the new IDs.
                var tryAttachedEquipment = this._equipmentList.Find(x => x.ID.Value == equipment.ID);
                if (tryAttachedEquipment != null)
                {
                    tryAttachedEquipment.SetEquipedCharacterID(uniqueCharacterID);
                    _equipments.ReloadEquipments(havingEquipmentList);
                }

                EndShortLoading();
                _equipSetView.UpdateCurrentEquipment(_equipments);
                PopupController.Instance.CloseStartAsCoroutine();

            }, ex =>
            {
                // On failure only the overlay is removed; the popup stays open and no IDs change.
                EndShortLoading();
            })
            .AddTo(this);
        }

        void DetachEquipment(ICommonThumbnailEquipmentStatusViewModel equipment, int uniqueCharacterID)
        {
            StartShortLoading();

            ChangeEquipmentComponent.Instance.DetachEquipment(new Program.Scripts.Domains.Character.ID(uniqueCharacterID), equipment.ID)
            .Subscribe(result =>
            {
                var havingEquipmentList = _equipments.HavingEquipments.ToList();
                var tryDetachedEquipment = havingEquipmentList.Find(x => x.ID.Value == equipment.ID);
                if (tryDetachedEquipment != null)
                {
                    tryDetachedEquipment.SetEquipedCharacterID(0);
                    _equipments.ReloadEquipments(havingEquipmentList);
                }

                EndShortLoading();

                equipment.SetEquipedCharacterID(0);
                _equipSetView.UpdateCurrentEquipment(_equipments);
                PopupController.Instance.CloseStartAsCoroutine();

            }, ex =>
            {
                // Unlike attach, a failed detach still refreshes the set view and closes the
                // popup.
                _equipSetView.UpdateCurrentEquipment(_equipments);
                PopupController.Instance.CloseStartAsCoroutine();

                EndShortLoading();
            })
            .AddTo(this);
        }


        void StartShortLoading()
        {
            // A second start while an overlay is showing is ignored.
            if (_loadingShortGameObject != null)
            {
                return;
            }
            _loadingShortGameObject = LoadingShortTransition.StartLoading(true);
        }

        void EndShortLoading()
        {
            // Does nothing when no overlay is shown, so both the success and error paths can call
            // it.
            if (_loadingShortGameObject == null)
            {
                return;
            }
            LoadingShortTransition.EndLoading(_loadingShortGameObject);
            _loadingShortGameObject = null;
        }
    }
}
