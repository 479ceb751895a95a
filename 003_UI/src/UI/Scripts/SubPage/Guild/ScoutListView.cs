/*
 * Shows the guild scout list as a popup and runs the bulk-reject flow through common popups. Bind
 * reads the view model's scout card list, shows its count (highlighted at the maximum), fills the
 * slide list and, only when scouts exist, wires the bulk-reject button and the popup streams. When
 * ShowConfirmBulkReject fires, a confirm popup opens: Button1 hands control back to the view
 * model, and any other choice closes just that popup. When ShowBulkReject or ShowBulkRejectFail
 * fires, a result popup opens, and any button on it refreshes the lists and closes every popup.
 */
using System;
using System.Collections;
using System.Linq;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace UI.Scripts.SubPage.Guild {
    public class ScoutListView : Parts.Popup {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";

        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";

        /// <summary>
        /// The count text switches to MAX_COLOR only when the count equals exactly 10; any other
        /// count, including a larger one, uses STANDARD_COLOR.
        /// </summary>
        private const int MAX_COUNT = 10;

        private const int SHOW_CONFIRM_BULK_REJECTED_POPUP_ID = 202;

        private const int SHOW_REJECTED_POPUP_ID = 203;

        private const int SHOW_REJECTED_FAIL_POPUP_ID = 199;

        private const string STANDARD_COLOR = "#FFFFFF";

        private const string POPUP_ACCEPT_FAILUREF_BODY_FORMAT = "既に存在しないスカウトです。";

        private const string MAX_COLOR = "#FFEE33FF";

        [SerializeField,Header("アニメーション")]
        Animator _popupAnimation;

        [SerializeField,Header("閉じるボタン")]
        Button _closeButton;

        [SerializeField,Header("一括拒否ボタン")]
        Button _bulkRejectedButton;

        [SerializeField,Header("固定テキスト")]
        Text _nothingText;

        [SerializeField,Header("スカウト数テキスト")]
        Text _scoutCountText;

        [SerializeField,Header("スライドリスト")]
        NodeFactory _slideListNodeFactory;

        public void Bind(IScoutListViewModel viewModel)
        {
            var count = viewModel.SlideList.ScoutCardList.Count;
            _scoutCountText.text = count.ToString();
            SetTextColor(count);

            // With no scouts the method returns before the slide list is filled and before any
            // button or popup stream is subscribed, so none of the bulk-reject flow is active for
            // an empty list.
            if (count == 0)
            {
                _nothingText.gameObject.SetActive(true);
                _bulkRejectedButton.interactable = false;
                return;
            }
            _nothingText.gameObject.SetActive(false);
            _bulkRejectedButton.interactable = true;

            // The whole SlideList model is passed to the component on the factory's instance,
            // which renders the scout cards.
            var slideListGuildView = _slideListNodeFactory.Instance.GetComponent<SlideListGuildView>();
            slideListGuildView.UpdateList(viewModel.SlideList);

            _bulkRejectedButton.OnClickAsObservable().Subscribe(_ => viewModel.OnClickBulkRejectButton())
                .AddTo(this);
            SubscribePpopup(viewModel);
        }

        void SubscribePpopup(IScoutListViewModel viewModel)
        {
            viewModel
                .ShowConfirmBulkReject
                .Subscribe(_ =>
                {
                    PopupController.Instance.GetCommonPopupTransition(SHOW_CONFIRM_BULK_REJECTED_POPUP_ID);
                    SetShowConfirmBulkRejectButton(viewModel);
                })
                .AddTo(this);

            viewModel
                .ShowBulkReject
                .Subscribe(_ =>
                {
                    // The selected button is ignored here: whichever one is pressed, the lists and
                    // notice icon are refreshed first, then all popups are closed.
                    SubscribePopUpSelectButton(SHOW_REJECTED_POPUP_ID)
                        .Subscribe(selectType =>
                        {
                            viewModel.RefreshListsAndNoticeIcon();
                            PopupController.Instance.CloseAllStartAsCoroutine();
                        })
                        .AddTo(this);
                })
                .AddTo(this);

            viewModel.ShowBulkRejectFail
                .Subscribe(_ =>
                {
                    // The failure popup's body text and Button1 sound are set on its transition
                    // config before the popup is opened by the same ID.
                    SetShowFailurePopupParameter(SHOW_REJECTED_FAIL_POPUP_ID);
                    SubscribePopUpSelectButton(SHOW_REJECTED_FAIL_POPUP_ID)
                        .Subscribe(selectType =>
                        {
                            viewModel.RefreshListsAndNoticeIcon();
                            PopupController.Instance.CloseAllStartAsCoroutine();
                        })
                        .AddTo(this);
                })
                .AddTo(this);
        }

        void SetShowFailurePopupParameter(int popupID)
        {
            var popupTransition = PopupController.Instance.GetCommonPopupTransition(popupID);
            popupTransition.Config.BodyText = POPUP_ACCEPT_FAILUREF_BODY_FORMAT;
            popupTransition.Config.Button1.ButtonPrefab.GetComponent<ButtonController>()
                .SetSoundType(Settings.Sound.CommonSoundType.CommonSE2);
        }

        /// <summary>
        /// For example, 10 gives MAX_COLOR and 9 gives STANDARD_COLOR.
        /// </summary>
        void SetTextColor(int listCount)
        {
            if (listCount == MAX_COUNT)
            {
                _scoutCountText.color = new HtmlColor(MAX_COLOR);
                return;
            }
            _scoutCountText.color = new HtmlColor(STANDARD_COLOR);
        }

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            // The object is deactivated only after the close animation has finished playing.
            gameObject.SetActive(false);
        }

        IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton
                .OnClickAsObservable();
        }

        void SetShowConfirmBulkRejectButton(IScoutListViewModel viewModel)
        {
            SubscribePopUpSelectButton(SHOW_CONFIRM_BULK_REJECTED_POPUP_ID)
                .Subscribe(selectType =>
                {
                    // Only Button1 confirms the bulk reject; the view model then decides which
                    // result stream to fire, while other choices close just the top popup.
                    if (selectType == SelectType.Button1)
                    {
                        viewModel.OnClickPopupBulkRejectButton();
                        return;
                    }
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);
        }

        /// <summary>
        /// The popup-opening coroutine is run and the IObservable&lt;SelectType&gt; it yields is
        /// flattened with SelectMany, so subscribers receive the button selections rather than the
        /// inner observable.
        /// </summary>
        IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return Observable
                .FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID), true)
                .SelectMany(x => x);
        }

        void Start()
        {
            // This is subscribed in Start rather than in Bind, so the close button works even when
            // the list is empty, and it closes every open popup, not only this one.
            OnClickCloseButton()
                .Subscribe(_ =>
                {
                    PopupController.Instance.CloseAllStartAsCoroutine();
                })
                .AddTo(this);
        }
    }
}
