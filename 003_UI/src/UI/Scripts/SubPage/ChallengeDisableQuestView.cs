/*
 * Shows a popup offering to use an item: a yes button when the item is held, a shop button when it
 * is not. Bind stores a view model in a reactive property. Start subscribes to that property, so
 * each non-null value runs Initialize, which fills the header, binds the item node and wires the
 * yes and shop buttons to the view model. The no, close and shop buttons all close the popup
 * through the popup controller. Open and Close play the enter and exit animations.
 */
using System.Collections;
using DG.Tweening.Core.Enums;
using UI.Scripts.Interfaces.Quest;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    /// <summary>
    /// クエスト挑戦不可
    /// </summary>
    public class ChallengeDisableQuestView : Parts.Popup
    {
        #region Constants

        /// <summary>
        /// Animator state names played by Open and Close.
        /// </summary>
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// The item name from the view model fills {0} to form the header text.
        /// </summary>
        private const string HEADER_TEXT_FORMAT = "{0}の使用";

        #endregion

        #region Serialize Fields

        [SerializeField, Header("ヘッダーテキスト")]
        private Text _headerText = default;

        [SerializeField, Header("アイテムリストNode")]
        private NodeFactory _itemListNode = default;

        [SerializeField, Header("注意テキスト")]
        private Text _attentionText = default;

        [SerializeField, Header("いいえボタン")]
        private Button _noButton = default;

        [SerializeField, Header("ショップボタン")]
        private Button _shopButton = default;

        [SerializeField, Header("はいボタン")]
        private Button _yesButton = default;

        [SerializeField, Header("閉じるボタン")]
        private Button _closeButton = default;

        [SerializeField, Header("ページ開閉Animator")]
        private Animator _popupAnimation = default;

        #endregion

        #region Fields

        /// <summary>
        /// Holds the bound view model; a ReactiveProperty replays its current value to new
        /// subscribers, so Initialize still runs whether Bind comes before or after Start.
        /// </summary>
        private readonly ReactiveProperty<IChallengeDisableQuestViewModel> _viewModel =
            new ReactiveProperty<IChallengeDisableQuestViewModel>();

        #endregion

        #region Public Methods

        public void Bind(IChallengeDisableQuestViewModel challengeDisableQuestViewModel)
        {
            _viewModel.Value = challengeDisableQuestViewModel;
        }
        #endregion

        #region Private Methods

        private void Initialize(IChallengeDisableQuestViewModel viewModel)
        {
            _headerText.text = string.Format(HEADER_TEXT_FORMAT, viewModel.ItemListNodeLargeViewModel.Name);
            var itemListNodeLargeView = _itemListNode.Instance.GetComponent<ItemListNodeLargeView>();
            itemListNodeLargeView.Bind(viewModel.ItemListNodeLargeViewModel, false);
            SetYesOrShopButton(viewModel);
        }

        private void SetYesOrShopButton(IChallengeDisableQuestViewModel viewModel)
        {
            // A non-zero item count shows only the yes button and zero shows only the shop button;
            // for example ItemCount 3 hides the shop button, and ItemCount 0 hides the yes button.
            var isBuyFlag = viewModel.ItemListNodeLargeViewModel.ItemCount != 0;
            _yesButton.gameObject.SetActive(isBuyFlag);
            // Each subscription is disposed with this component through AddTo.
            _yesButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickYesButton();
            }).AddTo(this);

            _shopButton.gameObject.SetActive(!isBuyFlag);
            _shopButton.OnClickAsObservable().Subscribe(_ =>
            {
                viewModel.OnClickShopButton();
            }).AddTo(this);
        }

        #endregion

        #region Popup Override Methods

        /// <summary>
        /// The object is activated before the animation plays so the Animator can run.
        /// </summary>
        public override IEnumerator Open()
        {
            gameObject.SetActive(true);
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// The exit animation finishes before the object is deactivated, so it stays visible.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        #endregion

        #region MonoBehaviour Event Methods

        /// <summary>
        /// The shop button is merged in here too, so one shop click both closes the popup and,
        /// through SetYesOrShopButton, calls the view model's shop handler.
        /// </summary>
        private void Start()
        {
            // いいえボタンの処理
            _noButton.OnClickAsObservable()
                .Merge(_closeButton.OnClickAsObservable())
                .Merge(_shopButton.OnClickAsObservable())
                .Subscribe(_ =>
                {
                    // ポップアップを閉じる
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);

            // 値が変更されたら
            _viewModel.Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
        }

        #endregion
    }
}
