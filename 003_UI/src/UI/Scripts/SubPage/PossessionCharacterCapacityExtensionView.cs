/*
 * Runs the popup for raising character capacity: it shows the current capacity and the capacity
 * after extension, binds an embedded item list, and forwards button clicks to the view model. Bind
 * is the single entry point. It fills the texts, binds the item list, subscribes cancel and close,
 * then decides whether the extend button or the shop button is wired. Every subscription is tied
 * to this component with AddTo(this), which in UniRx disposes it when the GameObject is destroyed.
 * Open and Close are coroutines that play animator states, and Close also deactivates the popup
 * afterwards.
 */
using System.Collections;
using UI.Scripts.Interfaces.Character;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    /// <summary>
    /// キャラクター所持数拡張ポップアップ
    /// </summary>
    public class PossessionCharacterCapacityExtensionView : Parts.Popup
    {
        /// <summary>アイテム一覧の実装方式を切り替えます</summary>
        private const bool IS_TOUCH_EVENT_ITEMLIST_LARGE = false;

        /// <summary>ポップアップ表示アニメーションのパラメーター名</summary>
        private const string SUBPAGE_POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        /// <summary>ポップアップ非表示アニメーションのパラメーター名</summary>
        private const string SUBPAGE_POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// These inspector-assigned references are all dereferenced by Bind, except
        /// _popupAnimation, which only Open and Close use, so an unassigned one fails with a
        /// NullReferenceException at bind time.
        /// </summary>
        [SerializeField]
        private Text _currentCapacityText;
        [SerializeField]
        private Text _afterExtendedCapacity;
        [SerializeField]
        private Button _extendButton;
        [SerializeField]
        private Button _shopButton;
        [SerializeField]
        private Button _cancelButton;
        [SerializeField]
        private NodeFactory _itemListLargeViewNode;

        [SerializeField]
        Animator _popupAnimation;
        [SerializeField]
        private Button _closeButton;

        /// <summary>
        /// viewModelと連携して処理を行います
        /// </summary>
        public void Bind(ICharacterPossessionCapacityExtensionViewModel viewModel)
        {
            // Both capacities are written with plain ToString and no formatting, so a capacity of
            // 100 shows as "100". The texts are set once and do not follow later changes in the
            // view model.
            _currentCapacityText.text = viewModel.CurrentCapacity.ToString();
            _afterExtendedCapacity.text = viewModel.AfterExtendedCapacity.ToString();

            // The item list is bound before any button subscriptions, using the view model's own
            // list view model.
            CreateItemListLarge(viewModel.ItemListNodeLargeViewModel);    // (設計参考として残しておきます)

            _cancelButton.OnClickAsObservable().Subscribe(_ =>
            {
                // Cancel only notifies the view model; unlike the close button, it does not start
                // the Close animation here.
                viewModel.OnClickCancelButton();
            }).AddTo(this);

            _closeButton.OnClickAsObservable().Subscribe(_ =>
            {
                // StartCoroutine runs Close up to its first yield, so the close animation is
                // already started when the view model is told in the next line. The view model is
                // notified without waiting for the animation or the deactivation to finish.
                StartCoroutine(Close());
                viewModel.OnClickCloseButton();
            }).AddTo(this);

            // Button choice runs last and only once, so the extend/shop decision reflects
            // HasMainCurrencyRequiredCount at bind time.
            ButtonDisplaySwitching(viewModel);
        }

        /// <summary>
        /// 拡張ボタン・ショップボタンの表示切り替え
        /// </summary>
        private void ButtonDisplaySwitching(ICharacterPossessionCapacityExtensionViewModel viewModel)
        {
            // One of the two buttons is hidden and the other gets the click handler. The visible
            // one is not activated here, so it keeps whatever active state the prefab gives it. A
            // later change to the currency flag does not switch the buttons again.
            if (viewModel.HasMainCurrencyRequiredCount == true)
            {
                _shopButton.gameObject.SetActive(false);
                _extendButton.OnClickAsObservable().Subscribe(_ =>
                {
                    viewModel.OnClickExtendButton();
                }).AddTo(this);
            }
            else
            {
                _extendButton.gameObject.SetActive(false);
                _shopButton.OnClickAsObservable().Subscribe(_ =>
                {
                    viewModel.OnClickShopButton();
                }).AddTo(this);
            }
        }

        /// <summary>
        /// アイテム一覧生成 ※Disionではログイン時に取得が完了しているため、ロード描画など時間のかかる処理を挟んでおりません。
        /// </summary>
        private void CreateItemListLarge(IItemListNodeLargeViewModel itemListNodeLargeViewModel)
        {
            // The list view comes from the factory's Instance GameObject; if it has no
            // ItemListNodeLargeView, GetComponent returns null and the Bind below throws.
            var itemListLargeView = _itemListLargeViewNode.Instance.GetComponent<ItemListNodeLargeView>();
            // The compile-time flag IS_TOUCH_EVENT_ITEMLIST_LARGE is passed through as the list's
            // second argument.
            itemListLargeView.Bind(itemListNodeLargeViewModel, IS_TOUCH_EVENT_ITEMLIST_LARGE);
        }
        /// <summary>
        /// ポップアップ表示時処理
        /// </summary>
        public override IEnumerator Open()
        {
            // The coroutine yields whatever PlayAsync returns for the open state, so callers
            // waiting on Open resume after that.
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// ポップアップ非表示時処理
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(SUBPAGE_POPUP_ANIMATION_CLOSE);
            // Deactivation happens only after the close animation's yield, so the animation stays
            // visible until it ends.
            gameObject.SetActive(false);
        }
    }
}
