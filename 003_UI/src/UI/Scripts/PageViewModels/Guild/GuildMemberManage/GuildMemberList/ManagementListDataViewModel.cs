/*
 * Holds the member slide list in a reactive property so views can follow replacements. Sorting and
 * data updates both work by assigning a list object to that property.
 */
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;
using Program.Scripts.Domains.Friend;

namespace UI.Scripts.PageViewModels.Guild.GuildMemberManage.GuildMemberList
{
    public class ManagementListDataViewModel : IManagementListDataViewModel
    {
        private readonly IReactiveProperty<ISlideListGuildAndGuildMemberViewModel>
            _slideListGuildAndGuildMemberViewModel =
                new ReactiveProperty<ISlideListGuildAndGuildMemberViewModel>();

        public ManagementListDataViewModel(ISlideListGuildAndGuildMemberViewModel slideListGuildAndGuildMemberViewModel)
        {
            _slideListGuildAndGuildMemberViewModel.Value = slideListGuildAndGuildMemberViewModel;
        }

        public IReadOnlyReactiveProperty<ISlideListGuildAndGuildMemberViewModel>
            SlideListGuildAndGuildMemberViewModel => _slideListGuildAndGuildMemberViewModel;

        public void OnClickOrderToggle(SortOrder sort)
        {
        }

        public void Sort(SortGuildType sortType, SortOrder sortOrder)
        {
            // The list's Sort returns a result instead of sorting in place. Assigning it notifies
            // subscribers only when it differs from the current value, so an overload that returns
            // the same instance raises no update.
            var sorted= _slideListGuildAndGuildMemberViewModel.Value.Sort(sortType, sortOrder);
            _slideListGuildAndGuildMemberViewModel.Value = sorted;
        }

        public void Sort(FriendSortType sortType, SortOrder sortOrder)
        {
        }


        public void UpdateViewModelData(ISlideListGuildAndGuildMemberViewModel slideList)
        {
            // Replaces the list outright; subscribers are notified the same way as for a sorted
            // result.
            _slideListGuildAndGuildMemberViewModel.Value = slideList;
        }
    }
}
