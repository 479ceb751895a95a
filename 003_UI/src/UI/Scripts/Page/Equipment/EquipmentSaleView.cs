/*
 * Binds the Unity equipment-sale screen to an IEquipmentSaleViewModel. Bind passes child view
 * models to the category plate and plus-button parts. It also pushes reactive values into texts,
 * the equipment list and the confirm thumbnails, and forwards sort, toggle and button input back
 * to the view model. Each Subscribe call here is disposed with this component through AddTo.
 * Animator states follow the flow: selecting any equipment switches between the select and idle
 * states, and the determination and cancel buttons play the confirm and cancel states before
 * notifying the view model. Start separately sets up the gold header, currency icons, footer, chat
 * button and background music.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Interfaces.Equipment;
using UI.Scripts.Interfaces.Equipment.New;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.Equipment;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page.Equipment
{
    /// <summary>
    /// 装備売却画面のView
    /// </summary>
    internal class EquipmentSaleView : MonoBehaviour
    {
        /// <summary> アニメーションの初期状態 </summary>
        private const string ANIMATION_STATE_IDLE = "Idle";
        /// <summary> アニメーション装備選択の状態文字列 </summary>
        private const string ANIMATION_STATE_SELECT = "EquipSale_EquipSelect";
        /// <summary> アニメーション確認の状態文字列 </summary>
        private const string ANIMATION_STATE_CONFIRM = "EquipSale_Confirm";
        /// <summary> アニメーションキャンセルの状態文字列 </summary>
        private const string ANIMATION_STATE_CANCEL = "EquipSale_ConfirmCancel";
        /// <summary> 獲得したゴールドの文言表示のフォーマット </summary>
        private const string ACQUIRED_AMOUNT_FORMAT = "{0}";

        /// <summary>
        /// Shows the same amount as _confirmAcquiredGoldAmountText, since both are written from one
        /// AcquiredGoldAmount subscription.
        /// </summary>
        [SerializeField, Tooltip("獲得出来るゴールド量")] private Text _acquiredGoldAmountText;
        [SerializeField] private Text _confirmAcquiredGoldAmountText;
        [SerializeField, Tooltip("キャラ所持枠拡大ボタン")] private NodeFactory _plusButtonEquipmentNode;
        [SerializeField, Tooltip("ポイントヘッダーA")] private NodeFactory _havePointPartsNode;
        [SerializeField] private Animator _animator;
        [SerializeField] private NodeFactory _slideListPartsNode;
        [SerializeField] private Text _sortNameText;
        [SerializeField] private Text _haveEquipNumberTextCurrent;
        [SerializeField] private Text _haveEquipNumberTextMax;
        [SerializeField] private Button _sortButton;
        [SerializeField] private Toggle _sortOrderToggle;
        [SerializeField] private Button _resetButton;
        [SerializeField] private Button _determinationButton;
        [SerializeField] private Image _currencyIconImage;
        [SerializeField] private Image _confirmCurrencyIconImage;
        [SerializeField] private NodeFactory _footerAViewNode;
        [SerializeField] private NodeFactory _categoryPlate;
        [SerializeField] private NodeFactory _chatButtonNode;
        /// <summary>
        /// Fixed pool of confirm-panel thumbnail slots; its length caps how many selected items
        /// UpdateConfirmView can show.
        /// </summary>
        [SerializeField] private List<NodeFactory> _selectedSellThumbnailNodeList;
        [SerializeField] private Button _cancelButton;
        [SerializeField] private Button _sellButton;

        public void Bind(IEquipmentSaleViewModel viewModel)
        {
            // 装備のカテゴリプレート
            var categoryPlateView = _categoryPlate.Instance.GetComponent<CategoryPlateView>();
            categoryPlateView.Bind(viewModel.CategoryPlateViewModel);
            // 所持枠拡大ボタン
            var plusButtonView = _plusButtonEquipmentNode.Instance.GetComponent<PlusButtonView>();
            plusButtonView.Bind(viewModel.PlusButtonViewModel);
            viewModel.SortName.SubscribeToText(_sortNameText).AddTo(this);
            viewModel.HavingEquipmentCount.SubscribeToText(_haveEquipNumberTextCurrent).AddTo(this);
            viewModel.MaxEquipmentCount.SubscribeToText(_haveEquipNumberTextMax).AddTo(this);
            // Both the selection panel label and the confirm panel label are set on every
            // emission, so the two always show the same amount, formatted with the plain "{0}"
            // pattern.
            viewModel.AcquiredGoldAmount.Subscribe(amount =>
            {
                _acquiredGoldAmountText.text = string.Format(ACQUIRED_AMOUNT_FORMAT, amount);
                _confirmAcquiredGoldAmountText.text = string.Format(ACQUIRED_AMOUNT_FORMAT, amount);
            }).AddTo(this);
            _sortButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickSortButton()).AddTo(this);
            // A toggle that is on maps to Ascending and one that is off maps to Descending before
            // the value reaches the view model.
            _sortOrderToggle.OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Subscribe(viewModel.OnClickSortOrderToggle).AddTo(this);
            viewModel.SelectAnyEquipment
                .Subscribe(select =>
                {
                    // A false value plays Idle, so clearing every selection returns the animator
                    // from the select state to its initial state.
                    var animationState = @select ? ANIMATION_STATE_SELECT : ANIMATION_STATE_IDLE;
                    _animator.Play(animationState);
                }).AddTo(this);
            viewModel.EquipmentThumbnailList
                .Subscribe(list =>
                {
                    // The list part's component is looked up again on each emission and handed the
                    // whole new list.
                    _slideListPartsNode.Instance.GetComponent<SlideListEquipListView>().UpdateEquipmentList(list);
                }).AddTo(this);
            viewModel.SaleConfirmThumbnailList
                .Subscribe(UpdateConfirmView).AddTo(this);
            SubscribeButtons(viewModel);
        }

        /// <summary>
        /// 売却確認の装備サムネイル表示を更新する
        /// </summary>
        private void UpdateConfirmView(List<ICommonEquipmentThumbnailViewModel> selectedCharacterList)
        {
            // Destroy is called on every slot first, including slots the new list will not refill.
            _selectedSellThumbnailNodeList.ForEach(x => x.Destroy());
            // Only as many slots as both lists allow are bound, e.g. 7 selected items with 5 slots
            // binds 5 and leaves the last 2 undisplayed, while 2 selected items binds slots 0 and
            // 1 only.
            var count = Math.Min(selectedCharacterList.Count, _selectedSellThumbnailNodeList.Count);
            // Pairs each slot with its position so slot i is bound to selectedCharacterList[i].
            var nodeList = _selectedSellThumbnailNodeList.Take(count).Select((value, index) => new
            {
                value,
                index
            });
            foreach (var node in nodeList)
            {
                var view = node.value.Instance.GetComponent<CommonEquipmentThumbnail>();
                var viewModel = selectedCharacterList[node.index];
                // Binds with both flags false.
                view.Bind(viewModel, false, false);
            }
        }

        private void SubscribeButtons(IEquipmentSaleViewModel viewModel)
        {
            _sellButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickSaleButton(); })
                .AddTo(this);
            _cancelButton.OnClickAsObservable().Subscribe(_ =>
            {
                // The cancel animation starts before the view model handles the cancel.
                _animator.Play(ANIMATION_STATE_CANCEL);
                viewModel.OnClickCancelButton();
            })
            .AddTo(this);
            _resetButton.OnClickAsObservable().Subscribe(_ => { viewModel.OnClickResetButton(); })
                .AddTo(this);
            _determinationButton.OnClickAsObservable().Subscribe(_ =>
            {
                // The confirm animation starts before the view model handles the determination.
                _animator.Play(ANIMATION_STATE_CONFIRM);
                viewModel.OnClickDetermination();
            })
                .AddTo(this);
        }

        /// <summary>
        /// 装備売却画面の初期化.
        /// </summary>
        private void Start()
        {
            // ポイントヘッダー
            var commonHeaderView = _havePointPartsNode.Instance.GetComponent<HavePointHeaderGoldView>();
            // The header's view model is constructed with this screen's GameObject.
            commonHeaderView.Bind(new HavePointHeaderGoldViewModel(this.gameObject));
            // 通貨アイコン
            CommonIconLoader.LoadGoldIcon().Subscribe(sprite =>
            {
                // Both currency images stay as they are until the gold sprite arrives, then
                // receive the same sprite and are activated together.
                _currencyIconImage.sprite = sprite;
                _currencyIconImage.gameObject.SetActive(true);
                _confirmCurrencyIconImage.sprite = sprite;
                _confirmCurrencyIconImage.gameObject.SetActive(true);
            }).AddTo(this);
            // フッターA
            _footerAViewNode.Instance.SetActive(true);
            // チャットボタン
            _chatButtonNode.Instance.SetActive(true);
            // BGM
            BgmSoundLoader.LoadMyPage().Subscribe(audioClip =>
            {
                // A null clip skips playback, so whatever BGM is already playing is left
                // unchanged.
                if (audioClip == null)
                {
                    return;
                }

                // Playback goes through the shared SoundPlayer singleton instance.
                SingletonMonoBehaviour<Sound.SoundPlayer>.Instance.PlayBgm(audioClip);
            }).AddTo(this);
        }
    }
}
