/*
 * Binds the guild scout management panel to its view model. It mirrors the sort type and order
 * toggle, shows member and scout counts against their caps, and draws the slide list. It also
 * drives confirm, success and failure popups for a bulk cancel. Bind stores the model and then
 * calls UpdateListViewOverViewModel, so the counters and button state are set before the list
 * subscription starts. Later calls write new list data into the stored model. The success and
 * failure popups both end by refreshing the admin transition's join member list.
 */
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
    public class ManageScoutListView : MonoBehaviour
    {
        /// <summary>
        /// 表示する量
        /// </summary>
        const int MEMBER_LIST_MAX = 30;
        /// <summary>
        /// The scout counter has its own cap, different from the member cap of 30: it turns
        /// MAX_COLOR at exactly 10.
        /// </summary>
        const int SCOUT_LIST_MAX = 10;

        /// <summary>
        /// Common popup IDs for the bulk-cancel flow; each is first prepared with
        /// GetCommonPopupTransition and then opened.
        /// </summary>
        const int SHOW_CONFIRM_BULK_CANCEL_ID  = 180;
        const int SHOW_SUCCESS_BULK_CANCEL_ID  = 181;
        const int SHOW_FAILURE_BULK_CANCEL_ID  = 182;

        const string STANDARD_COLOR = "#FFFFFF";
        const string MAX_COLOR = "#FFEE33FF";

        [SerializeField]
        [Header("ソートボタン")]
        Button _sortButton;

        [SerializeField]
        [Header("ソートボタン名")]
        Text _sortText;

        [SerializeField]
        [Header("昇順・降順トグル")]
        Toggle _orderToggle;

        [SerializeField]
        [Header("スカウト数")]
        Text _scoutCount;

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
        [Header("一括取消ボタン")]
        Button _bulkCancelButton;

        IManageScoutListViewModel _viewModel;

        /// <summary>
        /// Call once per component: each call adds another set of subscriptions.
        /// </summary>
        public void Bind(IManageScoutListViewModel viewModel) {
            _viewModel = viewModel;

            viewModel.SortType
                .Subscribe(sortType => {
                    _sortText.text = sortType.ToDisplayName();
                }).AddTo(this);

            SubscribeSortOrder(viewModel, _orderToggle);
            SubscribeButton(viewModel);
            SubscribePopup(viewModel);

            // Here the passed and stored models are the same one, so the counters, button and
            // empty text are set from the initial data, and that data is handed back to its own
            // ListData.
            UpdateListViewOverViewModel(_viewModel);
            
            // As in the join request view, the list is bound even when empty, so later data still
            // reaches it; this subscription has no AddTo.
            viewModel.ListData.SlideListGuildAndGuildMemberViewModel
                .Subscribe(slideListGuildAndGuildMemberViewModel => {
                    _slideList.Instance.GetComponent<SlideListGuildAndGuildMemberView>().UpdateList(slideListGuildAndGuildMemberViewModel);
                });
        }

        /// <summary>
        /// Must run after Bind, since it writes into the stored _viewModel; 0 scouts disables the
        /// bulk cancel button and shows the empty text, while 4 enables the button and hides the
        /// text.
        /// </summary>
        public void UpdateListViewOverViewModel(IManageScoutListViewModel viewModel) {
            var memberCount = viewModel.GuildMembers.Count;
            var scoutCount = viewModel.ListData.SlideListGuildAndGuildMemberViewModel.Value.ScoutManagementCardList.Count;
            _bulkCancelButton.interactable = scoutCount != 0;

            SetNumber(memberCount, scoutCount);
            _nothingText.SetActive(scoutCount == 0);

            _viewModel.ListData.UpdateViewModelData(
                viewModel.ListData.SlideListGuildAndGuildMemberViewModel.Value
            );
        }

        private void SubscribePopup(IManageScoutListViewModel viewModel) {
            viewModel.ShowConfirmBulkCancel
                .Subscribe(_ => {
                    // The transition for the confirm ID is prepared before
                    // SetShowConfirmBulkCancelButton opens the popup and waits for the answer.
                    PopupController.Instance.GetCommonPopupTransition(SHOW_CONFIRM_BULK_CANCEL_ID);
                    SetShowConfirmBulkCancelButton(viewModel);
                })
                .AddTo(this);
            viewModel.ShowSuccessBulkCancel
                .Subscribe(_ => {
                    PopupController.Instance.GetCommonPopupTransition(SHOW_SUCCESS_BULK_CANCEL_ID);
                    // The chosen button is not read: any answer refreshes the join member list on
                    // the admin transition and closes the popup through that transition.
                    SubscribePopUpSelectButton(SHOW_SUCCESS_BULK_CANCEL_ID).Subscribe(selectType => {
                        var transition = PopupController.Instance.GetTransition<PageTransitions.GuildMemberAdminTransition>();
                        transition.UpdateJoinGuildMemberList();
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition);
                    });
                })
                .AddTo(this);
            viewModel.ShowFailureBulkCancel
                .Subscribe(_ => {
                    PopupController.Instance.GetCommonPopupTransition(SHOW_FAILURE_BULK_CANCEL_ID);
                    // Ends the same way as the success popup, whatever button was pressed.
                    SubscribePopUpSelectButton(SHOW_FAILURE_BULK_CANCEL_ID).Subscribe(selectType => {
                        var transition = PopupController.Instance.GetTransition<PageTransitions.GuildMemberAdminTransition>();
                        transition.UpdateJoinGuildMemberList();
                        PopupController.Instance.CloseSelectStartAsCoroutine(transition);
                    });
                })
                .AddTo(this);
        }

        void SetNumber(int memberCount, int scoutCount) {
            _memberCount.text = memberCount.ToString();
            _memberCount.color = memberCount == MEMBER_LIST_MAX ? new HtmlColor(MAX_COLOR) : new HtmlColor(STANDARD_COLOR);

            _scoutCount.text = scoutCount.ToString();
            // Exactly 10 scouts uses MAX_COLOR; 9 uses STANDARD_COLOR.
            _scoutCount.color = scoutCount == SCOUT_LIST_MAX ? new HtmlColor(MAX_COLOR) : new HtmlColor(STANDARD_COLOR);
        }

        void SubscribeButton(IManageScoutListViewModel viewModel) {
            _sortButton.OnClickAsObservable()
                .Subscribe(sortOrder => viewModel.OnClickSortButton())
                .AddTo(this);
            _bulkCancelButton.OnClickAsObservable()
                .Subscribe(_ => viewModel.OnClickBulkCancelButton())
                .AddTo(this);
        }

        /// <summary>
        /// isOn true sends Ascending and false sends Descending; the current toggle value is also
        /// sent once on subscribe.
        /// </summary>
        void SubscribeSortOrder(IManageScoutListViewModel viewModel, Toggle orderToggle) =>
            orderToggle.OnValueChangedAsObservable()
                .Select(isOn => isOn ? SortOrder.Ascending : SortOrder.Descending)
                .Subscribe((viewModel.OnClickOrderToggle))
                .AddTo(this);

        private void SetShowConfirmBulkCancelButton(IManageScoutListViewModel viewModel) {
            SubscribePopUpSelectButton(SHOW_CONFIRM_BULK_CANCEL_ID)
                .Subscribe(selectType => {
                    // Only Button2 triggers the cancel, and the popup is closed afterwards
                    // whatever was chosen, the reverse of the reject view's order.
                    if(selectType == SelectType.Button2) viewModel.OnClickPopupBulkCancelButton();
                    PopupController.Instance.CloseStartAsCoroutine();
                })
                .AddTo(this);
        }

        /// <summary>
        /// Each call opens a new popup and returns the selection stream for that single opening.
        /// </summary>
        IObservable<SelectType> SubscribePopUpSelectButton(int popupID) =>
            Observable.FromCoroutineValue<IObservable<SelectType>>(
                () => PopupController.Instance.OpenCommonPopup(popupID)
            ).SelectMany(x => x);  // CoroutineをObservable<SelectType>にして返す
    }
}
