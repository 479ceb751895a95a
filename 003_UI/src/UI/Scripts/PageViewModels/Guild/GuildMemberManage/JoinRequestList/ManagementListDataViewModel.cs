using System;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.Guild;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.JoinRequestList
{
    /// <summary>
    /// Holds the current slide list; sorting replaces the value, so views observing the property
    /// redraw.
    /// </summary>
    public class ManagementListDataViewModel : IManagementListDataViewModel
    {
        private readonly IReactiveProperty<ISlideListGuildAndGuildMemberViewModel> _slideListGuildAndGuildMemberViewModel = new ReactiveProperty<ISlideListGuildAndGuildMemberViewModel>();
        public IReadOnlyReactiveProperty<ISlideListGuildAndGuildMemberViewModel> SlideListGuildAndGuildMemberViewModel => _slideListGuildAndGuildMemberViewModel;

        public ManagementListDataViewModel(ISlideListGuildAndGuildMemberViewModel slideList)
        {
            _slideListGuildAndGuildMemberViewModel.Value = slideList;
        }

        /// <summary>
        /// Both empty members exist only to satisfy the interface; this list sorts by
        /// FriendSortType.
        /// </summary>
        public void OnClickOrderToggle(SortOrder sort)
        {
        }

        public void Sort(SortGuildType sortType, SortOrder sortOrder)
        {
        }

        public void Sort(FriendSortType sortType, SortOrder sortOrder)
        {
            // The slide list returns a new sorted instance rather than sorting in place.
            var sortedSlide = _slideListGuildAndGuildMemberViewModel.Value.Sort(sortType, sortOrder);
            _slideListGuildAndGuildMemberViewModel.Value = sortedSlide;
        }

        public void UpdateViewModelData(ISlideListGuildAndGuildMemberViewModel slideList)
        {
            _slideListGuildAndGuildMemberViewModel.Value = slideList;
        }
    }
}
