/*
 * Binds a guild join-request management panel to its view model. It mirrors the sort type and
 * order toggle, shows the member and request counts, and feeds slide list data into a
 * SlideListGuildAndGuildMemberView. It also drives a bulk-reject flow through confirm, success and
 * failure common popups. Bind must run first, because UpdateListViewOverViewModel writes new list
 * data into the model Bind stored. Button clicks only notify the view model, and each popup opens
 * when the model raises the matching stream. Closing the success or failure popup refreshes the
 * admin transition's join member list.
 */
using DG.Tweening;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Extensions;
using System;
using UI.Scripts.Common;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Parts.Guild;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage.Guild
{
    public class ManageJoinRequestListView : MonoBehaviour
    {
        /// <summary>
        /// 表示する量
        /// </summary>
        const int MEMBER_LIST_MAX = 30;
        /// <summary>
        /// Cap for the request counter: SetNumber colors the count with MAX_COLOR only when it
        /// equals this value exactly.
        /// </summary>
        const int JOIN_REQUEST_LIST_MAX = 30;

        /// <summary>
        /// Common popup IDs handed to PopupController to open the confirm, success and failure
        /// popups of the bulk-reject flow.
        /// </summary>
        const int SHOW_CONFIRM_BULK_REJECT_ID  = 174;
        const int SHOW_SUCCESS_BULK_REJECT_ID  = 175;
        const int SHOW_FAILURE_BULK_REJECT_ID  = 176;

        const string STANDARD_COLOR = "#FFFFFF";
        const string MAX_COLOR = "#FFEE33FF";

        [SerializeField]
        [Header("ソートボタン")]
        Button _sortButton;

        [SerializeField]
        [Header("ソートボタン名")]
        Text _sortButtonText;

        [SerializeField]
        [Header("昇順・降順トグル")]
        Toggle _orderToggle;

        [SerializeField]
        [Header("申請者数")]
        Text _joinRequestCount;

        [SerializeField]
        [Header("メンバー数")]
        Text _memberCount;

        [SerializeField]
        [Header("スライドリスト")]
        NodeFactory _slideList;

        [SerializeField]
        [Header("固定テキスト")]
        GameObject _nothingText;

        [SerializeField]
        [Header("一括却下ボタン")]
        Button _bulkRejectionButton;

        /// <summary>
        /// Set by Bind; UpdateListViewOverViewModel writes into this instance rather than the model
        /// it receives, so Bind has to run before it.
        /// </summary>
        IManageJoinRequestListViewModel _viewModel;

        /// <summary>
        /// Call once per component: each call adds another full set of subscriptions, and AddTo
        /// ties their disposal to this GameObject.
        /// </summary>
        public void Bind(IManageJoinRequestListViewModel viewModel) {
            _viewModel = viewModel;

            viewModel.SortType
                .Subscribe(sortType => {
                    _sortButtonText.text = sortType.ToDisplayName();
                }).AddTo(this);

            SubscribeSortOrder(viewModel, _orderToggle);
            SubscribeButton(viewModel);
            SubscribePopup(viewModel);

            // The slide list is bound even when there are no join requests yet, so requests that
            // arrive later still appear.
            UpdateNumberOfMemberAndView(_viewModel);

            viewModel.ListData.SlideListGuildAndGuildMemberViewModel
                .Subscribe(slideListGuildAndGuildMemberViewModel => {
                    _slideList.Instance.GetComponent<SlideListGuildAndGuildMemberView>().UpdateList(slideListGuildAndGuildMemberViewModel);
                }).AddTo(this);
        }
        /// <summary>
        /// Counts and the empty state come from the passed model, while its slide list value goes
        /// into the bound model's ListData; no list drawing happens here, as redraws come only from
        /// the subscription made in Bind.
        /// </summary>
        public void UpdateListViewOverViewModel(IManageJoinRequestListViewModel viewModel) {

            UpdateNumberOfMemberAndView(viewModel);

            _viewModel.ListData.UpdateViewModelData(
                viewModel.ListData.SlideListGuildAndGuildMemberViewModel.Value
            );
        }

        /// <summary>
        /// Returns true when there are no join requests.
        /// </summary>
        bool UpdateNumberOfMemberAndView(IManageJoinRequestListViewModel viewModel) {
            // Both counts are read from the same model, so the button, counters and empty text
            // stay consistent with one another.
            var memberCount = viewModel.GuildMembers.Count;
            var joinRequestCount = viewModel.ListData.SlideListGuildAndGuildMemberViewModel.Value.JoinRequestManagementCardList.Count;
            // With 0 requests the bulk-reject button is disabled and the empty text shown; with 3
            // the button is enabled and the text hidden.
            _bulkRejectionButton.interactable = joinRequestCount != 0;

            SetNumber(memberCount, joinRequestCount);
            _nothingText.SetActive(joinRequestCount == 0);
            return joinRequestCount == 0;
        }

        void SubscribeButton(IManageJoinRequestListViewModel viewModel) {
            // The click payload is ignored; what a sort click does is left to the view model's
            // OnClickSortButton.
            _sortButton.OnClickAsObservable()
                .Subscribe(sortOrder => viewModel.OnClickSortButton())
                .AddTo(this);
            _bulkRejectionButton.OnClickAsObservable()
                .Subscribe(_ => viewModel.OnClickBulkRejectionButton())
                .AddTo(this);
        }

        private void SubscribePopup(IManageJoinRequestListViewModel viewModel) {
            // The popup transition for the confirm ID is prepared first, and only then does
            // SetShowConfirmBulkRejectButton open the popup and wait for the choice.
            viewModel.ShowConfirmBulkReject
                .Subscribe(_ => {
                    PopupController.Instance.GetCommonPopupTransition(SHOW_CONFIRM_BULK_REJECT_ID);
                    SetShowConfirmBulkRejectButton(viewModel);
                })
                .AddTo(this);
            viewModel.ShowSuccessBulkReject
                .Subscribe(_ => {
                    PopupController.Instance.GetCommonPopupTransition(SHOW_SUCCESS_BULK_REJECT_ID);
                    // The chosen button is not read: any answer refreshes the join member list on
                    // the admin transition and closes the popup through that transition.
                    SubscribePopUpSelectButton(SHOW_SUCCESS_BULK_REJECT_ID).Subscribe(selectType => {
                        var transition = PopupController.Instance.GetTransition<PageTransitions.GuildMemberAdminTransition>();
                        transition.UpdateJoinGuildMemberList();
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition);
                    });
                })
                .AddTo(this);
            viewModel.ShowFailureBulkReject
                .Subscribe(_ => {
                    // Ends the same way as the success popup, whatever button was pressed.
                    SubscribePopUpSelectButton(SHOW_FAILURE_BULK_REJECT_ID).Subscribe(selectType => {
                        var transition = PopupController.Instance.GetTransition<PageTransitions.GuildMemberAdminTransition>();
                        transition.UpdateJoinGuildMemberList();
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition);
                    });
                })
                .AddTo(this);
        }

        void SetNumber(int memberCount, int joinRequestCount) {
            _memberCount.text = memberCount.ToString();
            // Highlighting needs an exact match: 30 members shows MAX_COLOR, 29 shows
            // STANDARD_COLOR, and so would 31.
            _memberCount.color = memberCount == MEMBER_LIST_MAX ? new HtmlColor(MAX_COLOR) : new HtmlColor(STANDARD_COLOR);

            _joinRequestCount.text = joinRequestCount.ToString();
            _joinRequestCount.color = joinRequestCount == JOIN_REQUEST_LIST_MAX ? new HtmlColor(MAX_COLOR) : new HtmlColor(STANDARD_COLOR);
        }
        /// <summary>
        /// isOn true sends Ascending and false sends Descending; UniRx's toggle stream also emits
        /// the current value on subscribe, so the model gets the initial order during Bind.
        /// </summary>
        void SubscribeSortOrder(IManageJoinRequestListViewModel viewModel, Toggle orderToggle) =>
            orderToggle.OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Subscribe((viewModel.OnClickOrderToggle))
                .AddTo(this);

        private void SetShowConfirmBulkRejectButton(IManageJoinRequestListViewModel viewModel) {
            SubscribePopUpSelectButton(SHOW_CONFIRM_BULK_REJECT_ID)
                .Subscribe(selectType => {
                    // The popup is closed before the choice is checked, so both answers dismiss
                    // it, and only Button2 starts the reject.
                    StartCoroutine(PopupController.Instance.Close());
                    if(selectType != SelectType.Button2) return;
                    viewModel.OnClickPopupBulkRejectButton();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Each call opens a fresh common popup: OpenCommonPopup's coroutine yields an
        /// IObservable&lt;SelectType&gt;, FromCoroutineValue surfaces it, and SelectMany flattens
        /// it so subscribers receive the button choice directly.
        /// </summary>
        IObservable<SelectType> SubscribePopUpSelectButton(int popupID) =>
            Observable.FromCoroutineValue<IObservable<SelectType>>(
                () => PopupController.Instance.OpenCommonPopup(popupID)
            ).SelectMany(x => x);
    }
}
