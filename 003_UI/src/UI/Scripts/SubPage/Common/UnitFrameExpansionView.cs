/*
 * Popup that offers to spend currency to enlarge the character slot limit. Bind fills the texts
 * and the currency item node from the view models, then wires the buttons: cancel and close shut
 * the popup, and expand hands off to the view model. When the view model signals a shortfall, a
 * common popup is shown from which the player can go to the shop. Every subscription is tied to
 * this component with AddTo, so each Bind call adds another set that lasts until the object is
 * destroyed.
 */
using System.Collections;
using UI.Scripts.Interfaces.Item;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using CommonPopup = UI.Scripts.Parts.CommonPopup;

namespace UI.Scripts.SubPage.Common
{
    public class UnitFrameExpansionView : Parts.Popup
    {
        const int NOT_ENOUGH_CURRENCIES_POPUP_ID = 58;
        /// <summary>
        /// {0} receives the required currency amount, and the color tag is Unity rich text, so the
        /// target Text needs rich text enabled to show it as colour.
        /// </summary>
        const string BASE_REQUIRED_TEXT = "宝星石を<color=#fff266>{0}個</color>使用して";
        const string BASE_FRAME_EXTENSION_TEXT = "キャラ所持枠を<color=#fff266>{0}枠</color>拡張しますか？";

        [SerializeField] Animator _popupAnimation;
        [SerializeField] Button _closeButton;
        [SerializeField] Button _cancelButton;
        [SerializeField] Button _expendButton;
        [SerializeField] Text _requiredText;
        [SerializeField] Text _expandText;
        [SerializeField] Text _beforeExpandText;
        [SerializeField] Text _afterExpandText;
        [SerializeField] NodeFactory _itemListPartNode;

        const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        /// <summary>
        /// Deactivation waits until the close animation has finished, so the animation stays
        /// visible.
        /// </summary>
        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// UpdateView runs before the buttons are wired, so the shortfall subscription is in place
        /// before any expand click.
        /// </summary>
        public void Bind(ItemListNodeLargeViewModel mainCurrencyItemViewModel, UnitFrameExpansionViewModel viewModel)
        {
            UpdateView(mainCurrencyItemViewModel, viewModel);
            SubcribeButtons(viewModel);
        }

        void SubcribeButtons(UnitFrameExpansionViewModel viewModel)
        {
            Observable.Merge(
                    _cancelButton.OnClickAsObservable(),
                    _closeButton.OnClickAsObservable())
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);

            _expendButton.OnClickAsObservable().Subscribe(_ =>
            {
                // Expansion is left to the view model; this view only reacts to its
                // OnShowPopupNotEnoughCurrecies stream, subscribed in UpdateView.
                viewModel.AddExpansitionCharacter();
            })
            .AddTo(this);
        }

        void UpdateView(IItemListNodeLargeViewModel mainCurrencyData, UnitFrameExpansionViewModel viewModel)
        {
            // The texts are set once per Bind and are not refreshed if the view model values
            // change later.
            _requiredText.text = string.Format(BASE_REQUIRED_TEXT, viewModel.RequiredMainCurrency);
            _expandText.text = string.Format(BASE_FRAME_EXTENSION_TEXT, viewModel.ExpandFrameAmount);
            _beforeExpandText.text = viewModel.AmountUnitFrameBeforeExpand.ToString();
            _afterExpandText.text = viewModel.AmountUnitFrameAfterExpand.ToString();

            var itemListPartNode = _itemListPartNode.Instance.GetComponent<ItemListNodeLargeView>();
            itemListPartNode.Bind(mainCurrencyData, true);

            viewModel.OnShowPopupNotEnoughCurrecies
                .Subscribe(_ =>
                {
                    ShowNotEnoughCurrenciesPopup();
                })
            .AddTo(this);
        }
        
        void ShowNotEnoughCurrenciesPopup()
        {
            // Any choice first closes all popups, including this one; only Button2 then moves to
            // the shop main page, using the transition taken from PageRouter.
            PopupController.Instance.ObservableCommonPopupSelectButton(NOT_ENOUGH_CURRENCIES_POPUP_ID)
                .Subscribe(selectType =>
                {
                    PopupController.Instance.CloseAllStartAsCoroutine();

                    // Any other button ends here, with all popups already closed.
                    if (selectType != CommonPopup.SelectType.Button2) return;
                    var shopMainTransion = PageRouter.Instance.GetTransition<PageTransitions.Shop.ShopMainTransition>();
                    TransitionController.Instance.Transition<PageTransitions.Shop.ShopMainTransition>(shopMainTransion);
                }).AddTo(this);
        }
    }
}
