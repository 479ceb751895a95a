/*
 * Shows the list of guild join requests the player has sent, with a count, a bulk cancel button
 * and the popups that follow a bulk cancel. Bind reads the request list from the view model and
 * fills the count text and the slide list. Only when the list is not empty does it wire the bulk
 * cancel button and subscribe to the view model's confirm, success, not-exists and failure
 * streams. Each of those streams except failure opens a common popup through
 * SubscribePopUpSelectButton and reacts to the button chosen in it, closing popups and calling
 * back into the view model where needed.
 */
using System;
using System.Linq;
using System.Collections;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Parts;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Program.Scripts.Exceptions;

namespace UI.Scripts.SubPage.Guild
{
    public class ApplyingListView : UI.Scripts.Parts.Popup
    {
        private const string POPUP_ANIMATION_OPEN = "SubPageIndexAnimation_Open";
        private const string POPUP_ANIMATION_CLOSE = "SubPageIndexAnimation_Close";
        /// <summary>
        /// This is the request count at which the count text switches to MAX_COLOR. SetTextColor
        /// compares for equality, so only a count of exactly 10 is highlighted.
        /// </summary>
        private const int MAX_COUNT = 10;
        private const int CONFIRM_BULK_CANCEL_POPUP_ID = 221;
        private const int SUCCESS_BULK_CANCEL_POPUP_ID = 222;
        private const int FAILURE_BULK_CANCEL_POPUP_ID = 170;
        private const string FAILURE_BULK_CANCEL_FORMAT_STRING = "既に加入申請が存在しません。";
        private const string STANDARD_COLOR = "#FFFFFF";
        private const string MAX_COLOR = "#FFEE33FF";
        [SerializeField, Header("アニメーション")] private Animator _popupAnimation;
        [SerializeField, Header("閉じるボタン")] private Button _closeButton;
        [SerializeField, Header("一括削除ボタン")] private Button _bulkCancelButton;
        [SerializeField, Header("固定テキスト")] private Text _nothingText;
        [SerializeField, Header("ギルド申請数テキスト")] private Text _applicationCountText;
        [SerializeField, Header("スライドリスト")] private NodeFactory _slideListNodeFactory;

        public void Bind(IApplyingListViewModel viewModel)
        {
            OnClickCloseButton().Subscribe(_ => { PopupController.Instance.CloseStartAsCoroutine(); });

            // The same count drives the count text, its color, the empty-list text and whether the
            // bulk cancel button can be used. For example, 0 shows the empty text and disables the
            // button.
            int listCount = viewModel.SlideListGuildViewModel.RequestingCardList.Count;
            _applicationCountText.text = listCount.ToString();
            SetTextColor(listCount);

            _nothingText.gameObject.SetActive(listCount == 0);
            _slideListNodeFactory.Instance.GetComponent<SlideListGuildView>().UpdateList(viewModel.SlideListGuildViewModel);

            // 一括削除ボタン
            if (listCount == 0)
            {
                _bulkCancelButton.interactable = false;
                // Returning here skips both the click subscription and SubscribePopup, so with an
                // empty list none of the bulk cancel popups can be triggered from this view.
                return;
            }

            _bulkCancelButton.OnClickAsObservable()
                .Subscribe(_ => viewModel.OnClickBulkCancelButton())
                .AddTo(this);

            // ポップアップの購読
            SubscribePopup(viewModel);
        }

        private void SubscribePopup(IApplyingListViewModel viewModel)
        {
            // 一括削除確認のコールバック
            viewModel.ShowConfirmBulkCancel.Subscribe(_ =>
            {
                SetShowConfirmBulkCancelButton(viewModel);
            }).AddTo(this);

            // 一括削除成功
            viewModel.ShowSuccessBulkCancel.Subscribe(_ =>
            {
                // Whichever button is chosen on the success popup, all popups are closed before
                // the view model is told the popup was dismissed.
                SubscribePopUpSelectButton(SUCCESS_BULK_CANCEL_POPUP_ID)
                    .Subscribe(type =>
                    {
                        PopupController.Instance.CloseAllStartAsCoroutine();
                        viewModel.OnClickCloseButtonOfSuccessBulkCancel();
                    }).AddTo(this);
            }).AddTo(this);

            // そもそも加入申請が存在しない
            viewModel.ShowEntryDoesNotExistBulkCancel.Subscribe(GuildName =>
            {
                // The body text is set on the config of the popup transition for this ID before a
                // popup with the same ID is opened below.
                CommonPopupTransition commonPopup = PopupController.Instance.GetCommonPopupTransition(FAILURE_BULK_CANCEL_POPUP_ID);
                commonPopup.Config.BodyText = FAILURE_BULK_CANCEL_FORMAT_STRING;
                SubscribePopUpSelectButton(FAILURE_BULK_CANCEL_POPUP_ID)
                    .Subscribe(type =>
                    {
                        // On this popup any selection simply closes all popups, and the view model
                        // is not called back.
                        PopupController.Instance.CloseAllStartAsCoroutine();
                    }).AddTo(this);
            }).AddTo(this);

            // なんか失敗
            viewModel.ShowFailureBulkCancel.Subscribe(guildName =>
            {
                // A failure is reported through the error popup instead of a common popup, with
                // the message wrapped in a GuildOperationException.
                ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルド申請の一括削除が失敗しました"));
            }).AddTo(this);
        }

        /// <summary>
        /// For example, 10 requests give MAX_COLOR, while 9 or 0 give STANDARD_COLOR.
        /// </summary>
        private void SetTextColor(int listCount)
        {
            if (listCount == MAX_COUNT)
            {
                _applicationCountText.color = new HtmlColor(MAX_COLOR);
            }
            else
            {
                _applicationCountText.color = new HtmlColor(STANDARD_COLOR);
            }
        }

        public override IEnumerator Open()
        {
            // Open leaves the active state unchanged. Only Close touches it, deactivating the
            // object after its animation.
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_OPEN);
        }

        public override IEnumerator Close()
        {
            yield return _popupAnimation.PlayAsync(POPUP_ANIMATION_CLOSE);
            gameObject.SetActive(false);
        }

        private IObservable<Unit> OnClickCloseButton()
        {
            return _closeButton.OnClickAsObservable();
        }

        private void SetShowConfirmBulkCancelButton(IApplyingListViewModel viewModel)
        {
            // The confirmation popup is closed whatever the choice; only Button2 goes on to the
            // bulk cancel request.
            SubscribePopUpSelectButton(CONFIRM_BULK_CANCEL_POPUP_ID)
                .Subscribe(selectType =>
                {
                    PopupController.Instance.CloseStartAsCoroutine();
                    if (selectType != SelectType.Button2) return;
                    viewModel.OnClickPopupBulkCancelButton();
                }).AddTo(this);
        }

        /// <summary>
        /// FromCoroutineValue runs the OpenCommonPopup coroutine and emits each
        /// IObservable&lt;SelectType&gt; it yields. SelectMany flattens these so the subscriber
        /// receives the chosen button itself. Subscribing is what starts the coroutine, so each
        /// subscription opens the popup again.
        /// </summary>
        private IObservable<SelectType> SubscribePopUpSelectButton(int popupID)
        {
            return Observable.FromCoroutineValue<IObservable<SelectType>>(() => PopupController.Instance.OpenCommonPopup(popupID))
                .SelectMany(x => x);
        }

        private void Start()
        {
            // 閉じるボタンの押下
            OnClickCloseButton().Subscribe(_ => { PopupController.Instance.CloseStartAsCoroutine(); }).AddTo(this);
        }
    }
}
