/*
 * Drives a popup where the player picks one reward from a slide list and confirms the pick. Bind
 * wires an ISelectedScreenViewModel to the close button, the slide list, three detail views and
 * the confirm button. It then reacts to view-model streams in one of two ways: it routes to a
 * character, equipment or item result transition, or it opens common popups for box overflow and
 * expiry. The confirm button and the popup subscriptions exist only when IsReceiveScreen is true;
 * otherwise the screen is a read-only list. All subscriptions are tied to this component's
 * lifetime through AddTo.
 */
using System;
using System.Collections;
using DG.Tweening;
using UI.Scripts.Interfaces.SelectScreen;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.SelectScreen;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.Popup.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Settings.Sound;
using UI.Scripts.Sound;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    public class SelectScreenView : Parts.Popup
    {
        /// <summary>
        /// Common popup IDs passed to PopupController; each overflow handler fetches the transition
        /// and opens the popup with the same ID.
        /// </summary>
        private const int OVERFLOWED_CHARACTER_BOX_POPUP_ID = 91;
        private const int OVERFLOWED_EQUIPMENT_BOX_POPUP_ID = 92;
        private const int OVERFLOWED_ITEM_BOX_POPUP_ID = 93;
        private const int EXPIRED_POPUP_ID = 95;

        /// <summary>
        /// Title strings, chosen in Bind by IsReceiveScreen.
        /// </summary>
        private const string RECEIVE_PAGE_TEXT = "選択画面";
        private const string SHOW_LIST_PAGE_TEXT = "選択対象確認";

        [SerializeField] private Animator _popupAnimation;
        [SerializeField] private Button _closeButton;

        [SerializeField] private Text _titleText;
        [SerializeField] private Button _determineButton;
        /// <summary>
        /// The object behind Instance must carry a SlideListSelectScreenView, which Bind looks up
        /// with GetComponent and binds to the same view model.
        /// </summary>
        [SerializeField] private NodeFactory _sildeList;

        [SerializeField] private SelectCharaDetailView _characterDetailView;
        [SerializeField] private SelectEquipDetailView _equipmentDetailNode;
        [SerializeField] private SelectItemDetailView _itemDetailNode;

        /// <summary>
        /// Detail groups; each selection stream in SubscribeOnClickViewDetail leaves exactly one of
        /// these three active.
        /// </summary>
        [SerializeField] private GameObject _characterGroupGameObject;
        [SerializeField] private GameObject _equipmentGroupGameObject;
        [SerializeField] private GameObject _itemGroupGameObject;

        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// Subscriptions are added to this component with AddTo, so they are disposed when it is
        /// destroyed.
        /// </summary>
        public void Bind(ISelectedScreenViewModel viewModel)
        {
            _closeButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // The view model is notified before the popup close coroutine is started.
                    viewModel.OnClose();
                    PopupController.Instance.CloseStartAsCoroutine();
                }).AddTo(this);

            var view = _sildeList.Instance.GetComponent<SlideListSelectScreenView>();
            view.Bind(viewModel);

            // The detail subscriptions are made in both screen modes, because this call comes
            // before the early return below.
            SubscribeOnClickViewDetail(viewModel);

            // A confirmed selection is routed to the result transition that matches its goods
            // type.
            viewModel
                .OnClickSelectedAsObservable
                .Subscribe(OpenTranstionDependOnGoodsType)
                .AddTo(this);
            _titleText.text = viewModel.IsReceiveScreen ? RECEIVE_PAGE_TEXT : SHOW_LIST_PAGE_TEXT;

            // In list-only mode the confirm button is hidden, and none of the confirm or popup
            // streams below are subscribed.
            if (!viewModel.IsReceiveScreen)
            {
                _determineButton.gameObject.SetActive(false);
                return;
            }

            // Confirm stays disabled until one of the detail selection streams fires and enables
            // it.
            _determineButton.interactable = false;

            _determineButton
                .OnClickAsObservable()
                .Subscribe(_ => { viewModel.OnClickSelected(); })
                .AddTo(this);

            // Overflow and expiry signals come from the view model, and each one opens its own
            // common popup.
            viewModel.ShowCharacterEnoughPopup
                .Subscribe(_ => { OpenOverflowCharacterBoxErrorPopup(); })
                .AddTo(this);

            viewModel.ShowEquipmentEnoughPopup
                .Subscribe(_ => { OpenOverflowEquipmentBoxErrorPopup(); })
                .AddTo(this);

            viewModel.ShowCheckPopup
                .Subscribe(_ => { OpenExpiredPopup(); })
                .AddTo(this);
        }

        /// <summary>
        /// Each case fetches the typed transition from PopupController, binds the selection result
        /// to it, and hands it to TransitionController. A GoodsType other than these three matches
        /// no case, so no transition runs.
        /// </summary>
        private void OpenTranstionDependOnGoodsType(ISelectedTicketResultViewModel selectedTicketResultViewModel)
        {
            switch (selectedTicketResultViewModel.GachaGoodsType)
            {
                case GoodsType.Character:
                    var characterTransition = PopupController.Instance.
                        GetTransition<SubPageLotteryTicketGetCharacterTransition>();
                    characterTransition.BindData(selectedTicketResultViewModel);
                    TransitionController.Instance.Transition(characterTransition);
                    break;
                case GoodsType.Equipment:
                    var equipmentTransition = PopupController.Instance.
                        GetTransition<SubPageLotteryTicketGetEquipmentTransition>();
                    equipmentTransition.BindData(selectedTicketResultViewModel);
                    TransitionController.Instance.Transition(equipmentTransition);
                    break;
                case GoodsType.Item:
                    var itemTransition = PopupController.Instance.
                        GetTransition<SubPageLotteryTicketGetItemTransition>();
                    itemTransition.BindData(selectedTicketResultViewModel);
                    TransitionController.Instance.Transition(itemTransition);
                    break;
            }
        }

        /// <summary>
        /// Subscribes to the selection streams of the three detail view models, then binds each
        /// detail view to its view model. For example, selecting a character enables confirm and
        /// shows only the character group, hiding the equipment and item groups.
        /// </summary>
        private void SubscribeOnClickViewDetail(ISelectedScreenViewModel viewModel)
        {
            viewModel
                .SelectCharaDetailViewModel
                .OnSelectedAsObservable
                .Subscribe(_ =>
                {
                    _determineButton.interactable = true;

                    _characterGroupGameObject.SetActive(true);
                    _equipmentGroupGameObject.SetActive(false);
                    _itemGroupGameObject.SetActive(false);
                })
                .AddTo(this);

            viewModel
                .SelectEquipDetailViewModel
                .OnSelectedAsObservable
                .Subscribe(_ =>
                {
                    _determineButton.interactable = true;

                    _characterGroupGameObject.SetActive(false);
                    _equipmentGroupGameObject.SetActive(true);
                    _itemGroupGameObject.SetActive(false);
                })
                .AddTo(this);

            viewModel
                .SelectItemDetailViewModel
                .OnSelectedAsObservable
                .Subscribe(_ =>
                {
                    _determineButton.interactable = true;

                    _characterGroupGameObject.SetActive(false);
                    _equipmentGroupGameObject.SetActive(false);
                    _itemGroupGameObject.SetActive(true);
                })
                .AddTo(this);

            // The field already has the component type, so GetComponent returns that type's
            // component on the same GameObject.
            var detailView = _characterDetailView.GetComponent<SelectCharaDetailView>();
            detailView.Bind(viewModel.SelectCharaDetailViewModel);

            var equipmentView = _equipmentDetailNode.GetComponent<SelectEquipDetailView>();
            equipmentView.Bind(viewModel.SelectEquipDetailViewModel);

            var itemView = _itemDetailNode.GetComponent<SelectItemDetailView>();
            itemView.Bind(viewModel.SelectItemDetailViewModel);
        }

        public override IEnumerator Open()
        {
            // The caller's coroutine resumes only after whatever PlayAsync returns has finished.
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);

            // Deactivation waits for the close animation so that the animation is visible.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Plays a common sound effect, then opens the expiry popup. FromCoroutineValue takes the
        /// IObservable&lt;SelectType&gt; the coroutine yields, and SelectMany flattens it to the
        /// chosen button. Whichever button is chosen, the popup is closed through
        /// PopupController.Close.
        /// </summary>
        private void OpenExpiredPopup()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayCommonSound(CommonSoundType.CommonSE1);
            Observable
                .FromCoroutineValue<IObservable<SelectType>>(
                    () => PopupController.Instance.OpenCommonPopup(EXPIRED_POPUP_ID))
                .SelectMany(x => x)
                .Subscribe(type =>
                {
                    Observable.FromCoroutine(
                            PopupController.Instance.Close)
                        .Subscribe()
                        .AddTo(this);
                }).AddTo(this);
        }

        private void OpenOverflowCharacterBoxErrorPopup()
        {
            // The formatter, with both flags false, is set on the transition for the same ID
            // before OpenCommonPopup runs.
            var commonTransition = PopupController.Instance.GetCommonPopupTransition(
                OVERFLOWED_CHARACTER_BOX_POPUP_ID);
            commonTransition.Formatter = new OverflowCharacterBoxPopupFormatter(false, false);
            Observable
                .FromCoroutineValue<IObservable<SelectType>>(
                    () => PopupController.Instance.OpenCommonPopup(
                        OVERFLOWED_CHARACTER_BOX_POPUP_ID)).SelectMany(x => x)
                .Subscribe(type =>
                {
                    switch (type)
                    {
                        // Button1 closes every popup and routes to the unit sale page, and Button2
                        // routes to character enhancement. Any other result closes only the top
                        // popup.
                        case SelectType.Button1:
                            PopupController.Instance.CloseAllStartAsCoroutine();
                            PageRouter.Instance.DoTransition<PageTransitions.Unit.UnitSaleTransition>();
                            break;
                        case SelectType.Button2:
                            PopupController.Instance.CloseAllStartAsCoroutine();
                            PageRouter.Instance.DoTransition<PageTransitions.Unit.CharacterEnhanceTransition>();
                            break;
                        default:
                            PopupController.Instance.CloseStartAsCoroutine();
                            break;
                    }
                })
                .AddTo(this);
        }

        /// <summary>
        /// Same flow as the character overflow popup, but with the equipment formatter and routes
        /// to equipment sale or enhancement.
        /// </summary>
        private void OpenOverflowEquipmentBoxErrorPopup()
        {
            var commonTransition = PopupController.Instance.GetCommonPopupTransition(
                OVERFLOWED_EQUIPMENT_BOX_POPUP_ID);
            commonTransition.Formatter = new OverflowEquipmentBoxPopupFormatter(false);
            Observable
                .FromCoroutineValue<IObservable<SelectType>>(
                    () => PopupController.Instance.OpenCommonPopup(
                        OVERFLOWED_EQUIPMENT_BOX_POPUP_ID)).SelectMany(x => x)
                .Subscribe(type =>
                {
                    switch (type)
                    {
                        case SelectType.Button1:
                            PopupController.Instance.CloseAllStartAsCoroutine();
                            PageRouter.Instance.DoTransition<PageTransitions.Equipment.EquipSaleTransition>();
                            break;
                        case SelectType.Button2:
                            PopupController.Instance.CloseAllStartAsCoroutine();
                            PageRouter.Instance.DoTransition<PageTransitions.Equipment.EquipmentEnhanceTransition>();
                            break;
                        default:
                            PopupController.Instance.CloseStartAsCoroutine();
                            break;
                    }
                })
                .AddTo(this);
        }

        /// <summary>
        /// Opens the item overflow popup without setting a formatter, and closes it through
        /// PopupController.Close on any button result.
        /// </summary>
        private void OpenOverflowItemBoxErrorPopup()
        {
            Observable
                .FromCoroutineValue<IObservable<SelectType>>(
                    () => PopupController.Instance.OpenCommonPopup(
                        OVERFLOWED_ITEM_BOX_POPUP_ID)).SelectMany(x => x)
                .Subscribe(type =>
                {
                    Observable.FromCoroutine(
                            PopupController.Instance.Close)
                        .Subscribe()
                        .AddTo(this);
                }).AddTo(this);
        }
    }
}
