/*
 * Drives the sort controls of the guild member list. The sort type and the ascending or descending
 * order are kept as reactive properties. A change to either re-sorts the list held by
 * ManagementListDataViewModel. The type is chosen in a settings popup that receives the writable
 * property, and the order is set by the toggle handler.
 */
using Program.Scripts.Components.Guild;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild.GuildMembers;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.Page.Transition;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;
using UnityEngine;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList
{
    /// <summary>
    /// 本実装物
    /// </summary>
    public class ManageMemberListViewModel : IManageMemberListViewModel
    {
        public IManagementListDataViewModel ManagementListDataViewModel { get; }
        private readonly ReactiveProperty<SortGuildType> _sortType = new ReactiveProperty<SortGuildType>(SortGuildType.Default);

        private readonly ReactiveProperty<SortOrder>
            _sortOrderToggle = new ReactiveProperty<SortOrder>(SortOrder.Ascending);

        public ManageMemberListViewModel(IManagementListDataViewModel managementListDataViewModel,
            IGuildMembers guildMembers)
        {
            ManagementListDataViewModel = managementListDataViewModel;
            GuildMembers = guildMembers;
            // A ReactiveProperty pushes its current value on subscribe, so the list is sorted with
            // Default and Ascending right here, and again on each later distinct sort-type value.
            _sortType.Subscribe(sortGuildType =>
            {
                SortGuildMember(sortGuildType, _sortOrderToggle.Value);
            });
        }

        /// <summary>
        /// ソートボタン押下
        /// </summary>
        public void OnClickSortButton()
        {
            var popup= PopupController.Instance.GetTransition<GuildMemberSortSettingTransition>();
            // The popup gets the writable property; a new value set on it re-sorts through the
            // constructor's subscription, but setting the same value again sends no notification.
            popup.SetGuildTypeObserve(_sortType);
            TransitionController.Instance.Transition(popup);
        }

        public IReadOnlyReactiveProperty<SortGuildType> SortType => _sortType;
        public IReadOnlyReactiveProperty<SortOrder> SortOrderToggle => _sortOrderToggle;
        public IGuildMembers GuildMembers { get; private set; }

        /// <summary>
        /// 昇降順切り替えトグルを押下
        /// </summary>
        /// <param name="sortOrder"></param>
        public void OnClickSortOrderToggle(SortOrder sortOrder)
        {
            _sortOrderToggle.Value = sortOrder;
            // Nothing subscribes to the order property, so the sort is called directly after it is
            // set.
            SortGuildMember(_sortType.Value, _sortOrderToggle.Value);
        }

        private void SortGuildMember(SortGuildType sortGuildType, SortOrder sortOrder)
        {
            ManagementListDataViewModel.Sort(sortGuildType, sortOrder);
        }

        public void UpdateViewModelData(IManagementListDataViewModel viewModel, IGuildMembers guildMembers)
        {
            GuildMembers = guildMembers;
            // Takes the current slide list out of the given view model; the held
            // ManagementListDataViewModel object stays the same.
            ManagementListDataViewModel.UpdateViewModelData(viewModel.SlideListGuildAndGuildMemberViewModel.Value);
            // Subscribing again sorts the new data at once with the current type and order.
            _sortType.Subscribe(sortGuildType =>
            {
                SortGuildMember(sortGuildType, _sortOrderToggle.Value);
            });
        }
    }
}
