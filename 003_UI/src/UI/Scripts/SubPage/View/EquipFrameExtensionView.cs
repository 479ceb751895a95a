/*
 * Asks the player to confirm an equipment slot expansion paid for with the main currency. Bind
 * shows the currency item, the cost and the slot counts before and after the expansion. It sends
 * the extend click to the view model and listens for the view model's not-enough-currency signal.
 * That signal opens a common popup, and one of its choices sends the player to the shop. Bind
 * subscribes without guarding against repeats, so it must be called once per instance, or a single
 * extend click would request the expansion more than once.
 */
using System;
using System.Collections;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions.Shop;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


namespace UI.Scripts.SubPage.View
{
    public class EquipFrameExtensionView : Parts.Popup
    {
        /// <summary>
        /// The ID passed to the PopupController to show and observe the common not-enough-currency
        /// popup.
        /// </summary>
        private const int NOT_ENOUGH_CURRENCIES_POPUP_ID = 58;
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        [SerializeField] private Animator _popupAnimation;
        [SerializeField] private Button _closeButton;

        [SerializeField] private NodeFactory _itemListNodeLargePartsNode;
        [SerializeField] private Text _itemExtensionText_Current;
        [SerializeField] private Text _equipFrameText_Current;
        [SerializeField] private Text _equipFrameNumberText_Before;
        [SerializeField] private Text _equipFrameNumberText_After;
        [SerializeField] private Button _extendButton;
        [SerializeField] private Button _cancelButton;

        public override IEnumerator Open()
        {
            // The object is activated before the open animation so the Animator is active when it
            // plays.
            gameObject.SetActive(true);
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        //閉じるボタンが押されたら
        private IObservable<Unit> OnClickCloseButton()
        {
            // The close and cancel buttons share one stream, so both run the same close handling.
            return Observable.Merge(_closeButton.OnClickAsObservable(), _cancelButton.OnClickAsObservable());
        }

        private void Start()
        {
            //「×」ボタンを押したときの処理
            OnClickCloseButton()
                .Subscribe(_ => { PopupController.Instance.CloseStartAsCoroutine(); })
                .AddTo(this);
        }

        public void Bind(ItemListNodeLargeViewModel mainCurrencyViewModel, EquipFrameExtensionViewModel viewModel)
        {
            var itemListNode = _itemListNodeLargePartsNode.Instance.GetComponent<ItemListNodeLargeView>();
            // The item node shows the main currency held. The second argument is passed as false.
            itemListNode.Bind(mainCurrencyViewModel, false);
            // The cost and slot counts are inserted into rich-text strings, where the color tags
            // highlight the number.
            _itemExtensionText_Current.text = $"宝星石を<color=#fff266>{viewModel.RequiredMainCurrency}個</color>使用して";
            _equipFrameText_Current.text =
                $"装備品所持枠を<color=#fff266>{viewModel.AmountEquipmentFrameExpand}枠</color>拡張しますか？";
            _equipFrameNumberText_Before.text = viewModel.AmountEquipmentrameBeforeExpand.ToString();
            _equipFrameNumberText_After.text = viewModel.AmountEquipmentFrameAfterExpand.ToString();

            // The view only forwards the click. Whether the expansion goes ahead is up to the view
            // model, which signals back through OnShowPopupNotEnoughCurrecies when the player has
            // too little currency.
            _extendButton.OnClickAsObservable()
                .Subscribe(_ => { viewModel.AddExpansitionEquipment(); })
                .AddTo(this);

            // Each signal opens the not-enough popup and adds a new subscription to its select
            // stream.
            viewModel.OnShowPopupNotEnoughCurrecies
                .Subscribe(_ => { ShowNotEnoughCurrenciesPopup(); })
                .AddTo(this);
        }

        private void ShowNotEnoughCurrenciesPopup()
        {
            // The popup's select stream returns the button the player chose.
            SubscribePopUpSelectButton(NOT_ENOUGH_CURRENCIES_POPUP_ID)
                .Subscribe(selectType =>
                {
                    //閉じてショップ画面へ
                    PopupController.Instance.CloseAllStartAsCoroutine();
                    // All popups are closed whatever the choice. Only Button2 goes on to the shop,
                    // and any other choice ends here.
                    if (selectType != Parts.CommonPopup.SelectType.Button2)
                    {
                        return;
                    }
                    // The shop main page is opened through the page router, not the popup
                    // controller, because every popup has just been closed.
                    var transition = PageRouter.Instance.GetTransition<ShopMainTransition>();
                    TransitionController.Instance.Transition(transition);
                })
                .AddTo(this);
        }
        /// <summary>
        /// A thin wrapper that forwards the popup ID to PopupController's select-button stream.
        /// </summary>
        private IObservable<Parts.CommonPopup.SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return PopupController.Instance.ObservableCommonPopupSelectButton(popupID);
        }
        
    }
}
