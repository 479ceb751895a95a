/*
 * A guild member list with sort state: the sort type and order are reactive properties, and
 * SortGuildMember applies a type and an order to the slide list together.
 */
using UI.Scripts.UIEnum;
using UI.Scripts.UIEnum.SortFilterType.Guild;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IGuildMemberListViewModel
    {
        IReadOnlyReactiveProperty<ISlideListGuildMemberViewModel> SlideListGuildMemberViewModel { get; }
        void OnClickSortButton();
        IReadOnlyReactiveProperty<SortGuildType> SortType { get; }
        IReadOnlyReactiveProperty<SortOrder> SortOrderToggle { get; }
        void OnClickSortOrderToggle(SortOrder sortOrder);
        /// <summary>
        /// Takes both sort keys in one call, unlike OnClickSortOrderToggle, which takes only the
        /// order.
        /// </summary>
        void SortGuildMember(SortGuildType sortType, SortOrder sortOrder);
    }
}
