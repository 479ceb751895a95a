/*
 * A member list for master delegation: a reactive slide list, the member count, whether any member
 * is shown, and FriendSortType sorting.
 */
using Program.Scripts.Domains.Friend;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface IMasterDelegationViewModel
    {
        IReadOnlyReactiveProperty<ISlideListGuildAndGuildMemberViewModel> GuildMemberList { get; }
        int MemberCount { get; }
        /// <summary>
        /// Lets the view choose between the list and an empty state without counting cards itself.
        /// </summary>
        bool ExsistDisplayMember { get; }
        void OnClickSortButton();
        IReadOnlyReactiveProperty<FriendSortType> SortType { get; }
        void OnClickSortOrderToggle(SortOrder sortOrder);
    }
}
