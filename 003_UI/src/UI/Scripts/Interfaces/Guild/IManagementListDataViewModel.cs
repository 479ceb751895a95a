/*
 * Holds the slide list behind the management pages in a reactive property. The two Sort overloads
 * take either a guild sort type or a friend sort type, each with an order.
 */
using Program.Scripts.Domains.Friend;
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IManagementListDataViewModel
    {
        /// <summary>
        /// Reactive, so views see a new list when UpdateViewModelData supplies one.
        /// </summary>
        IReadOnlyReactiveProperty<ISlideListGuildAndGuildMemberViewModel> SlideListGuildAndGuildMemberViewModel { get; }
        void UpdateViewModelData(ISlideListGuildAndGuildMemberViewModel slideList);
        void OnClickOrderToggle(SortOrder sort);
        void Sort(SortGuildType sortType, SortOrder sortOrder);
        void Sort(FriendSortType sortType,SortOrder sortOrder);
    }
}
