/*
 * A member list for sub-master change, shaped like the master delegation page: a reactive slide
 * list, the member count, whether any member is shown, and FriendSortType sorting.
 */
using Program.Scripts.Domains.Friend;
using UI.Scripts.UIEnum;
using UniRx;

namespace UI.Scripts.Interfaces.Guild
{
    public interface ISubMasterChangeViewModel
    {
        IReadOnlyReactiveProperty<ISlideListGuildAndGuildMemberViewModel> GuildMemberList { get; }
        int MemberCount { get; }
        bool ExsistDisplayMember { get; }
        void OnClickSortButton();
        IReadOnlyReactiveProperty<FriendSortType> SortType { get; }
        void OnClickSortOrderToggle(SortOrder sortOrder);
    }
}
