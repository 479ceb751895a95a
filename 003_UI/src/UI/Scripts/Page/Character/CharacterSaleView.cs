/*
 * Drives the character sale screen. Characters are picked from a sortable list, the gold and
 * sub-currency they would yield are shown, and a confirm panel lists the picked characters before
 * the sell button is pressed. Start sets up the parts that need no view model: the gold and
 * sub-currency point headers, the chat button, the footer, the currency icons and the my-page BGM.
 * Bind connects the ICharacterSaleViewModel to the counts, acquired amounts, sorting, confirm
 * thumbnails and buttons. The Animator switches between idle, select, confirm and cancel states as
 * the selection flag changes and buttons are pressed, while the view model handles what each
 * action does.
 */
using System.Collections.Generic;
using System.Linq;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page.Character
{
    public class CharacterSaleView : MonoBehaviour
    {
        [SerializeField] private Image _saleCurrencyIconImage;

        [SerializeField] private Image _saleSubCurrencyIconImage;

        [SerializeField] private Image _saleConfirmCurrencyIconImage;

        [SerializeField] private Image _saleConfirmSubCurrencyIconImage;

        [SerializeField] [Tooltip("ポイントヘッダーゴールド")]
        private NodeFactory _havePointGoldPartsNode;

        [SerializeField] [Tooltip("ポイントヘッダーサブ課金")]
        private NodeFactory _havePointSubCurrencyPartsNode;

        [SerializeField] [Tooltip("チャットボタン")]
        private NodeFactory _chatButtonNode;

        [SerializeField] [Tooltip("フッターA")] private NodeFactory _footerANode;

        [SerializeField] [Tooltip("獲得出来るサブ課金通貨量")]
        private Text _acquiredSubCurrencyAmountText;

        [SerializeField] [Tooltip("獲得出来るサブ課金通貨量(確認画面)")]
        private Text _acquiredSubCurrencyAmountConfirmText;

        [SerializeField] [Tooltip("獲得出来るゴールド量")]
        private Text _acquiredGoldAmountText;

        [SerializeField] [Tooltip("獲得出来るゴールド量(確認画面)")]
        private Text _acquiredGoldAmountConfirmText;

        [SerializeField] [Tooltip("現在の所持キャラクター数")]
        private Text _hasCurrentCharacterCountText;

        [SerializeField] [Tooltip("所持できる最大キャラクター数")]
        private Text _canHaveMaxCharacterCountText;

        [SerializeField] [Tooltip("キャラ所持枠拡大ボタン")]
        private NodeFactory _plusButtonCharacterNode;

        [SerializeField] [Tooltip("ソートボタン")]
        private Button _sortButton;

        [SerializeField] [Tooltip("現在のソート名")]
        private Text _sortNameText;

        [SerializeField] [Tooltip("昇降順切り替えトグル")]
        private Toggle _sortOrderToggle;

        [SerializeField] [Tooltip("スライドリストD")]
        private NodeFactory _slideListDNode;
        
        [SerializeField] [Tooltip("リセットボタン")]
        private Button _resetButton;

        [SerializeField] [Tooltip("決定ボタン")]
        private Button _determinationButton;

        /// <summary>
        /// These are fixed slots on the confirm panel. Their count caps how many selected
        /// characters can be shown there.
        /// </summary>
        [SerializeField] [Tooltip("売却確認画面キャラサムネリスト")]
        private List<NodeFactory> _selectedSellThumbnailNodeList;

        [SerializeField] [Tooltip("売却ボタン")]
        private Button _sellButton;
        
        [SerializeField] [Tooltip("売却キャンセルボタン")]
        private Button _cancelButton;
        
        [SerializeField]
        private NodeFactory _categoryPlate;
        
        [SerializeField]
        private Animator _animator;

        /// <summary>
        /// This is the prefix format for both acquired amounts. For example, an amount of 1200
        /// becomes "+1200".
        /// </summary>
        private const string ACQUIRED_AMOUNT_FORMAT = "+{0}";
        
        /// <summary>
        /// These are the state names passed to _animator.Play, so they must match states in its
        /// controller.
        /// </summary>
        private const string ANIMATION_STATE_IDLE = "Idle";
        
        private const string ANIMATION_STATE_SELECT = "UnitSale_EquipSelect";
        
        private const string ANIMATION_STATE_CONFIRM = "UnitSale_Confirm";
        
        private const string ANIMATION_STATE_CANCEL = "UnitSale_ConfirmCancel";

        private void Start()
        {
            var havePointHeaderGoldView = _havePointGoldPartsNode.Instance.GetComponent<HavePointHeaderGoldView>();
            // Each header view model is created here from this GameObject rather than taken from
            // Bind, so the headers are bound in Start independently of any sale view model.
            var havePointHeaderGoldViewModel = new HavePointHeaderGoldViewModel(gameObject);
            havePointHeaderGoldView.Bind(havePointHeaderGoldViewModel);

            var havePointHeaderSubCurrencyView = _havePointSubCurrencyPartsNode.Instance.GetComponent<HavePointHeaderSubCurrencyView>();
            havePointHeaderSubCurrencyView.Bind(new HavePointHeaderSubCurrencyViewModel(gameObject));

            _chatButtonNode.Instance.SetActive(true);
            _footerANode.Instance.SetActive(true);

            // ゴールド
            CommonIconLoader
                .LoadGoldIcon()
                .Subscribe(sprite =>
                {
                    // The one loaded sprite fills both the selection-area icon and the
                    // confirm-panel icon. Each image is activated only after it has been given
                    // that sprite.
                    _saleCurrencyIconImage.sprite = sprite;
                    _saleCurrencyIconImage.gameObject.SetActive(true);

                    _saleConfirmCurrencyIconImage.sprite = sprite;
                    _saleConfirmCurrencyIconImage.gameObject.SetActive(true);
                }).AddTo(this);

            // サブ課金通貨
            CommonIconLoader
                .LoadSubCurrencyIconImage()
                .Subscribe(sprite =>
                {
                    _saleSubCurrencyIconImage.sprite = sprite;
                    _saleSubCurrencyIconImage.gameObject.SetActive(true);

                    _saleConfirmSubCurrencyIconImage.sprite = sprite;
                    _saleConfirmSubCurrencyIconImage.gameObject.SetActive(true);
                }).AddTo(this);

            BgmSoundLoader
                .LoadMyPage()
                .Subscribe(audioClip =>
                {
                    // A null clip is skipped, so PlayBgm is never called with null.
                    if (audioClip == null)
                    {
                        return;
                    }

                    SoundPlayer.Instance.PlayBgm(audioClip);
                }).AddTo(this);
        }

        /// <summary>
        /// Everything is wired in this one call rather than through a reactive property as in the
        /// list view. Each subscription is disposed with this component through AddTo.
        /// </summary>
        public void Bind(ICharacterSaleViewModel viewModel)
        {
            var categoryPlateView = _categoryPlate.Instance.GetComponent<CategoryPlateView>();
            categoryPlateView.Bind(viewModel.CategoryPlateViewModel);
            
            var plusButtonView = _plusButtonCharacterNode.Instance.GetComponent<PlusButtonView>();
            plusButtonView.Bind(viewModel.PlusButtonViewModel);

            viewModel.HasCharacterCount.SubscribeToText(_hasCurrentCharacterCountText).AddTo(this);

            viewModel.MaxCharacterCount.SubscribeToText(_canHaveMaxCharacterCountText).AddTo(this);

            SubscribeAqureidCurrencyAmount(viewModel);

            SubscribeCharacterSort(viewModel);

            SubscribeSelectCharacterView(viewModel);

            viewModel.SaleConfirmThumbnailList.Subscribe(charaList =>
            {
                // 初期化
                _selectedSellThumbnailNodeList.ForEach(x => x.Destroy());
                // Destroy is called on every slot first. The list items are then paired with their
                // index and cut to the slot count, so item i goes to slot i. With 10 slots and 13
                // selected characters, only the first 10 appear.
                foreach (var item in charaList.Select((value, i) => new { value, i }).Take(_selectedSellThumbnailNodeList.Count))
                {
                    _selectedSellThumbnailNodeList[item.i].Instance.GetComponent<CommonUnitThumbnail>()
                        .Bind(item.value, true, false);
                }
            }).AddTo(this);
        }

        /// <summary>
        /// Each amount writes the same formatted string to its selection text and its confirm-panel
        /// text, so the two areas always show the same value.
        /// </summary>
        private void SubscribeAqureidCurrencyAmount(ICharacterSaleViewModel viewModel)
        {
            // 獲得サブ課金通貨量
            viewModel.AcquiredSubCurrencyAmount.Subscribe(amount =>
            {
                _acquiredSubCurrencyAmountText.text = string.Format(ACQUIRED_AMOUNT_FORMAT, amount);
                _acquiredSubCurrencyAmountConfirmText.text = string.Format(ACQUIRED_AMOUNT_FORMAT, amount);
            }).AddTo(this);

            // 獲得ゴールド量
            viewModel.AcquiredGoldAmount.Subscribe(amount =>
            {
                _acquiredGoldAmountText.text = string.Format(ACQUIRED_AMOUNT_FORMAT, amount);
                _acquiredGoldAmountConfirmText.text = string.Format(ACQUIRED_AMOUNT_FORMAT, amount);
            }).AddTo(this);
        }

        /// <summary>
        /// Connects the sort name, the thumbnail list, the order toggle and the sort button. The
        /// view model does the sorting and republishes CharacterThumbnailList.
        /// </summary>
        private void SubscribeCharacterSort(ICharacterSaleViewModel viewModel)
        {
            viewModel.SortName.SubscribeToText(_sortNameText).AddTo(this);

            viewModel.CharacterThumbnailList.Subscribe(UpdateListNode).AddTo(this);

            // A checked toggle means Ascending and an unchecked one Descending. The slide list
            // scrolls back to its top after the view model is told of the new order.
            _sortOrderToggle.OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Subscribe(sortOrder =>
                {
                    viewModel.OnClickSortOrderToggle(sortOrder);
                    var slideListDView = _slideListDNode.Instance.GetComponent<SlideListDView>();
                    slideListDView.ChangeScrollMoveTop();
                }).AddTo(this);

            _sortButton.OnClickAsObservable(30)
                .Subscribe(_ => { viewModel.OnClickSortButton(); })
                .AddTo(this);
        }

        /// <summary>
        /// The SlideListDView is looked up again on each update instead of being cached.
        /// </summary>
        private void UpdateListNode(List<ICommonCharacterThumbnailViewModel> characterList)
        {
            var slideListDView = _slideListDNode.Instance.GetComponent<SlideListDView>();
            slideListDView.UpdateCharacterList(characterList);
        }

        /// <summary>
        /// Joins the selection flag and the four action buttons to animator states and view model
        /// calls.
        /// </summary>
        private void SubscribeSelectCharacterView(ICharacterSaleViewModel viewModel)
        {
            // 売却対象のキャラ選択時のボタン条件
            viewModel.SelectAnyCharacter.Subscribe(select =>
            {
                // A true value plays the select state, and false returns the animator to idle.
                var animationName = select ? ANIMATION_STATE_SELECT : ANIMATION_STATE_IDLE;
                _animator.Play(animationName);
            }).AddTo(this);

            _resetButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // The view goes back to idle right away, before the view model handles the
                    // reset.
                    _animator.Play(ANIMATION_STATE_IDLE);
                    viewModel.OnClickResetButton();
                }).AddTo(this);
            
            _determinationButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // The confirm state is played before the view model handles the determination.
                    _animator.Play(ANIMATION_STATE_CONFIRM);
                    viewModel.OnClickDetermination();
                }).AddTo(this);

            // Selling only notifies the view model and plays no animation state here.
            _sellButton.OnClickAsObservable(30)
                .Subscribe(_ => { viewModel.OnClickSaleButton(); })
                .AddTo(this);
            
            _cancelButton.OnClickAsObservable(30)
                .Subscribe(_ =>
                {
                    // Plays the confirm-cancel state, then notifies the view model.
                    _animator.Play(ANIMATION_STATE_CANCEL);
                    viewModel.OnClickCancelButton();
                }).AddTo(this);
        }
    }
}
