/*
 * View model for the guild scout management list. It re-sorts the list whenever either the chosen
 * sort type or the order toggle changes, and it runs the bulk cancellation of every scout. The
 * constructor subscribes to a FriendSortFlag, and OnClickSortButton hands that same flag to the
 * sort setting popup. A type picked in the popup therefore comes back through that subscription,
 * is stored in _sortType and is applied to ListData. Bulk cancellation takes two steps:
 * OnClickBulkCancelButton only asks the view to show a confirmation, and the confirmed
 * OnClickPopupBulkCancelButton does the server call under a loading overlay.
 */
using Program.Scripts.Components.Guild.Scout;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Domains.Guild.GuildScout;
using Program.Scripts.Exceptions;
using Program.Scripts.Interface.Sort;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList.Sorter;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.UIEnum;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList
{
    public class ManageScoutListViewModel : IManageScoutListViewModel
    {
        private IGuild _guild;
        private FriendSortFlag _sortedFlag;
        private readonly Subject<Unit> _showConfirmBulkCancel = new Subject<Unit>();
        private readonly Subject<Unit> _showSuccessBulkCancel = new Subject<Unit>();
        private readonly Subject<Unit> _showFailureBulkCancel = new Subject<Unit>();

        private readonly ReactiveProperty<SortOrder> _sortOrderToggle = new ReactiveProperty<SortOrder>();
        private readonly ReactiveProperty<FriendSortType> _sortType = new ReactiveProperty<FriendSortType>();

        public ManageScoutListViewModel(
            IManagementListDataViewModel listData,
            IGuildMembers guildMembers, 
            IGuild guild
        )
        {
            ListData = listData;
            GuildMembers = guildMembers;
            _guild = guild;

            // The flag is created here and later shared with the sort popup in OnClickSortButton.
            // Each SortType change is mirrored into _sortType and applied together with the
            // current order toggle.
            _sortedFlag = new FriendSortFlag();
            _sortedFlag.SortType.Subscribe((sortType) =>
            {
                // The type is stored before sorting so that OnClickOrderToggle can later reuse the
                // last chosen type.
                _sortType.Value = sortType;

                SortScoutList(sortType, _sortOrderToggle.Value);
            });
        }

        public IManagementListDataViewModel ListData { get; }

        public IObservable<Unit> ShowConfirmBulkCancel => _showConfirmBulkCancel;

        public IObservable<Unit> ShowSuccessBulkCancel => _showSuccessBulkCancel;

        public IObservable<Unit> ShowFailureBulkCancel => _showFailureBulkCancel;

        public IGuildMembers GuildMembers { get; private set; }

        /// <summary>
        /// Sorting is delegated to ListData; this view model holds no card list of its own.
        /// </summary>
        private void SortScoutList(FriendSortType sortType, SortOrder sortOrder)
        {
            ListData.Sort(sortType, sortOrder);
        }

        public IReadOnlyReactiveProperty<SortOrder> SortOrderToggle => _sortOrderToggle;

        public IReadOnlyReactiveProperty<FriendSortType> SortType => _sortType;

        public void OnClickBulkCancelButton()
        {
            _showConfirmBulkCancel.OnNext(Unit.Default);
        }
        /// <summary>
        /// Counterpart of the constructor subscription: it keeps the last sort type and changes
        /// only the order, storing the order first so that the exposed toggle matches the applied
        /// sort.
        /// </summary>
        public void OnClickOrderToggle(SortOrder sortOrder)
        {
            _sortOrderToggle.Value = sortOrder;
            SortScoutList(_sortType.Value, sortOrder);
        }

        /// <summary>
        /// The loading overlay is ended in both the result and the error callbacks. A stream error
        /// only closes the overlay and shows no popup.
        /// </summary>
        public void OnClickPopupBulkCancelButton()
        {
            var shortLoadingObject = LoadingShortTransition.StartLoading();

            var guildID = _guild.ID;

            GuildScoutComponent.Instance.CancelAllScout(guildID).Subscribe( (cancelScoutResult) =>
            {
                // Only Success and Unknown get a reaction; any other result type just closes the
                // overlay.
                switch (cancelScoutResult.Type)
                {
                    case CancelScoutResultType.Success:
                        _showSuccessBulkCancel.OnNext(Unit.Default);
                        break;
                    case CancelScoutResultType.Unknown:
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException("ギルドスカウトの却下が失敗しました", nameof(ManageScoutListViewModel) + ".cs"), (int)cancelScoutResult.Error.Code);
                        break;
                }
                // Ending the overlay after the switch closes it whichever result type arrived.
                LoadingShortTransition.EndLoading(shortLoadingObject);
            }, ex =>
            {
                LoadingShortTransition.EndLoading(shortLoadingObject);
            });
        }

        public void OnClickSortButton()
        {
            var popUpController = PopupController.Instance;
            var transition = popUpController.GetTransition<JoinRequestListAndScoutListSortSettingTransition>();
            transition.SetFriendSortTypeObserve(_sortedFlag);
            TransitionController.Instance.Transition(transition);
        }

        /// <summary>
        /// Only GuildMembers is replaced; the same ListData instance is kept and is handed the
        /// current value of the new view model's slide list. The sort type and order stay as they
        /// were.
        /// </summary>
        public void UpdateViewModelData(IManagementListDataViewModel viewModel, IGuildMembers guildMembers)
        {
            GuildMembers = guildMembers;
            ListData.UpdateViewModelData(viewModel.SlideListGuildAndGuildMemberViewModel.Value);
        }
    }
}
