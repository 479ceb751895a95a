using System;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList
{
    /// <summary>
    /// Same as the join-request list data view model, in the scout list namespace.
    /// </summary>
    public class ManagementListDataViewModel : IManagementListDataViewModel
    {
        private readonly IReactiveProperty<ISlideListGuildAndGuildMemberViewModel> _slideListGuildAndGuildMemberViewModel = new ReactiveProperty<ISlideListGuildAndGuildMemberViewModel>();
        public IReadOnlyReactiveProperty<ISlideListGuildAndGuildMemberViewModel> SlideListGuildAndGuildMemberViewModel => _slideListGuildAndGuildMemberViewModel;

        public ManagementListDataViewModel(ISlideListGuildAndGuildMemberViewModel slideList)
        {
            _slideListGuildAndGuildMemberViewModel.Value = slideList;
        }

        public void OnClickOrderToggle(SortOrder sort)
        {
        }

        public void Sort(SortGuildType sortType, SortOrder sortOrder)
        {
        }

        /// <summary>
        /// Replaces the held slide list with the sorted copy so observers redraw.
        /// </summary>
        public void Sort(FriendSortType sortType, SortOrder sortOrder)
        {
            var sortedSlide = _slideListGuildAndGuildMemberViewModel.Value.Sort(sortType, sortOrder);
            _slideListGuildAndGuildMemberViewModel.Value = sortedSlide;
        }

        public void UpdateViewModelData(ISlideListGuildAndGuildMemberViewModel slideList)
        {
            _slideListGuildAndGuildMemberViewModel.Value = slideList;
        }
    }
}
