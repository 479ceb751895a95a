using System;
using Program.Scripts.Components.Guild.JoinRequest;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildJoinRequest;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Exceptions;
using Program.Scripts.Interface.Sort;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList.Sorter;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.Sort;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList
{
    /// <summary>
    /// View model for one join-request card. Each Subject only signals the view to open a popup;
    /// the server calls run only from the popup-button handlers, so the two-step confirm flow is
    /// kept by the view wiring.
    /// </summary>
    public class JoinRequestManagementCardViewModel : IJoinRequestManagementCardViewModel
    {
        private IGuild _myGuild;
        private readonly Subject<Unit> _showConfirmApprovalPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showApprovalSuccessPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showApprovalMemberCapacityFailurePopup = new Subject<Unit>();
        private readonly Subject<Unit> _showApprovalFailurePopup = new Subject<Unit>();
        private readonly Subject<Unit> _showConfirmRejectPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showRejectSuccessPopup = new Subject<Unit>();
        private readonly Subject<Unit> _showRejectFailurePopup = new Subject<Unit>();
        private EntryInfoOfGameUser _entryInfoOfGameUser;
        public IGuildCardUserDataViewModel GuildCardUserDataViewModel { get; }

        public IObservable<Unit> ShowConfirmApprovalPopup => _showConfirmApprovalPopup;
        public IObservable<Unit> ShowApprovalSuccessPopup => _showApprovalSuccessPopup;
        public IObservable<Unit> ShowApprovalMemberCapacityFailurePopup => _showApprovalMemberCapacityFailurePopup;
        public IObservable<Unit> ShowApprovalFailurePopup => _showApprovalFailurePopup;
        public IObservable<Unit> ShowConfirmRejectPopup => _showConfirmRejectPopup;
        public IObservable<Unit> ShowRejectSuccessPopup => _showRejectSuccessPopup;
        public IObservable<Unit> ShowRejectFailurePopup => _showRejectFailurePopup;

        public JoinRequestManagementCardViewModel(GuildCardUserDataViewModel guildCardUserDataViewModel,
            IGuild guild, EntryInfoOfGameUser entryInfoOfGameUser)
        {
            GuildCardUserDataViewModel = guildCardUserDataViewModel;
            _myGuild = guild;
            _entryInfoOfGameUser = entryInfoOfGameUser;
        }

        public void OnClickRejectPopupButton()
        {
            // Every path through the subscription, result or error, ends the loading started here;
            // a new branch that returns early must end it too or the loading overlay stays up.
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            var guildId = _myGuild.ID;
            GuildJoinRequestComponent.Instance.Refuse(guildId, _entryInfoOfGameUser)
                .Subscribe((refuseGuildEntryResult) =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    // Result types with no case here fall through silently with loading already
                    // ended and no popup shown.
                    switch (refuseGuildEntryResult.Type)
                    {
                        case RefuseGuildEntryResultType.Success:
                            _showRejectSuccessPopup.OnNext(Unit.Default);
                            break;
                        case RefuseGuildEntryResultType.EntryDoesNotExist:
                            _showRejectFailurePopup.OnNext(Unit.Default);
                            break;
                        case RefuseGuildEntryResultType.Unknown:
                            // Only the Unknown result carries an error code to show; the other
                            // failure types map to their own popups.
                            ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルド加入申請の却下が失敗しました"), (int)refuseGuildEntryResult.Error.Code);
                            break;
                    }
                }, (ex) =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                });
        }

        public void OnClickRejectButton()
        {
            _showConfirmRejectPopup.OnNext(Unit.Default);
        }

        /// <summary>
        /// Same shape as the reject flow, with an extra result for a guild that is already at its
        /// member cap.
        /// </summary>
        public void OnClickApprovalPopupButton()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);

            var guildId = _myGuild.ID;
            GuildJoinRequestComponent.Instance.Approve(guildId, _entryInfoOfGameUser)
                .Subscribe((approveGuildEntryResult) =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    switch (approveGuildEntryResult.Type)
                    {
                        case ApproveGuildEntryResultType.Success:
                            _showApprovalSuccessPopup.OnNext(Unit.Default);
                            break;
                        case ApproveGuildEntryResultType.alreadyMaxMemberCount:
                            _showApprovalMemberCapacityFailurePopup.OnNext(Unit.Default);
                            break;
                        case ApproveGuildEntryResultType.EntryDoesNotExist:
                            _showApprovalFailurePopup.OnNext(Unit.Default);
                            break;
                        case ApproveGuildEntryResultType.Unknown:
                            ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルド加入申請の承認が失敗しました"), (int)approveGuildEntryResult.Error.Code);
                            break;
                    }
                }, (ex) =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                });
        }

        public void OnClickApprovalButton()
        {
            _showConfirmApprovalPopup.OnNext(Unit.Default);
        }

        /// <summary>
        /// Left empty; closing the success popup triggers nothing from this view model.
        /// </summary>
        public void OnClickCloseButtonOfApprovalSuccessPopup()
        {
        }

        /// <summary>
        /// These three values are what the comparers read when the list is sorted.
        /// </summary>
        public int ID => _entryInfoOfGameUser.ID;

        public DateTime LastLoginTime => _entryInfoOfGameUser.LastLoginTime;

        public int Rank => _entryInfoOfGameUser.Rank;
    }

    /// <summary>
    /// View model for the whole request list: sort type, sort order and the bulk-reject flow.
    /// </summary>
    public class ManageJoinRequestListViewModel : IManageJoinRequestListViewModel
    {
        private IGuild _myGuild;
        private readonly Subject<Unit> _showConfirmBulkReject = new Subject<Unit>();
        private readonly Subject<Unit> _showSuccessBulkReject = new Subject<Unit>();
        private readonly Subject<Unit> _showFailureBulkReject = new Subject<Unit>();
        private FriendSortFlag _sortedFlag;
        private readonly Subject<FriendSortType> _friendSortTypeSubject = new Subject<FriendSortType>();
        /// <summary>
        /// Sort type and order start at their enum defaults until the user picks one.
        /// </summary>
        private readonly ReactiveProperty<FriendSortType> _sortType = new ReactiveProperty<FriendSortType>();
        private readonly ReactiveProperty<SortOrder> _sortOrderToggle = new ReactiveProperty<SortOrder>();
        public IManagementListDataViewModel ListData { get; }
        public IObservable<Unit> ShowConfirmBulkReject => _showConfirmBulkReject;
        public IObservable<Unit> ShowSuccessBulkReject => _showSuccessBulkReject;
        public IObservable<Unit> ShowFailureBulkReject => _showFailureBulkReject;
        public IGuildMembers GuildMembers { get; set; }

        public ManageJoinRequestListViewModel(
            IManagementListDataViewModel listData,
            IGuildMembers guildMembers,
            IGuild guild)
        {
            ListData = listData;
            GuildMembers = guildMembers;
            _sortedFlag = new FriendSortFlag();
            _myGuild = guild;

            // The sort popup writes into _sortedFlag; every new type is stored first so a later
            // order toggle sorts by it, then the list is sorted with the current order.
            _sortedFlag.SortType.Subscribe(sortType =>
            {
                _sortType.Value = sortType;
                SortJoinRequestList(sortType, _sortOrderToggle.Value);
            });
        }

        public void UpdateViewModelData(IManagementListDataViewModel viewModel, IGuildMembers guildMembers)
        {
            GuildMembers = guildMembers;
            // Only the slide list is taken from the passed view model; ListData itself stays the
            // same instance, so subscribers to it stay attached.
            ListData.UpdateViewModelData(viewModel.SlideListGuildAndGuildMemberViewModel.Value);
        }

        private void SortJoinRequestList(FriendSortType sortType, SortOrder value)
        {
            ListData.Sort(sortType, value);
        }

        public void OnClickBulkRejectionButton()
        {
            _showConfirmBulkReject.OnNext(Unit.Default);
        }

        private IObservable<FriendSortType> FriendSortTypeSubject => _friendSortTypeSubject;
        public IReadOnlyReactiveProperty<FriendSortType> SortType => _sortType;

        public void OnClickSortButton()
        {
            var transition = PopupController.Instance
                .GetTransition<JoinRequestListAndScoutListSortSettingTransition>();
            transition.SetFriendSortTypeObserve(_sortedFlag);
            SingletonMonoBehaviour<TransitionController>.Instance
                .Transition(transition);
        }

        /// <summary>
        /// Order is stored before sorting so the sort-type handler reuses it next time.
        /// </summary>
        public void OnClickOrderToggle(SortOrder sortOrder)
        {
            _sortOrderToggle.Value = sortOrder;
            SortJoinRequestList(_sortType.Value, _sortOrderToggle.Value);
        }

        public void OnClickPopupBulkRejectButton()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading(true);
            var guildId = _myGuild.ID;
            // RefuseAll takes only the guild ID, so it turns down every pending request, not just
            // the ones shown.
            GuildJoinRequestComponent.Instance.RefuseAll(guildId)
                .Subscribe((refuseGuildEntryResult) =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    switch (refuseGuildEntryResult.Type)
                    {
                        case RefuseGuildEntryResultType.Success:
                            _showSuccessBulkReject.OnNext(Unit.Default);
                            break;
                        // EntryDoesNotExist here means there was nothing left to turn down.
                        case RefuseGuildEntryResultType.EntryDoesNotExist:
                            _showFailureBulkReject.OnNext(Unit.Default);
                            break;
                        case RefuseGuildEntryResultType.Unknown:
                            ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルド加入申請の却下が失敗しました"), (int)refuseGuildEntryResult.Error.Code);
                            break;
                    }
                }, (ex) =>
                {
                    LoadingShortTransition.EndLoading(shortLoadingObject);
                    ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                });
        }
    }
}
