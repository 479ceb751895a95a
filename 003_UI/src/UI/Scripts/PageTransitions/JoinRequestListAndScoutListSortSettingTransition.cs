/*
 * Binds the sort and filter view for the join request and scout lists to a FriendSortFlag supplied
 * by the caller. SetFriendSortTypeObserve must be called before BindLoadedModels, which reads the
 * flag.
 */
using JetBrains.Annotations;
using Program.Scripts.Domains.Friend;
using Program.Scripts.Domains.GameUser;
using UI.Scripts.PageViewModels.Guild.GuildMemberManage.ScoutList;

namespace UI.Scripts.PageTransitions
{
    public class JoinRequestListAndScoutListSortSettingTransition : CommonSubPageTransition
    {
        [NotNull]
        private FriendSortFlag _friendSortFlag;

        public JoinRequestListAndScoutListSortSettingTransition()
        {
        }
        
        public override void BindLoadedModels()
        {
            var sortFilterGuildMemberAdminViewModel = new SortFilterGuildMemberAdminViewModel(_friendSortFlag);
            var sortFilterFriendView = _pageInstance.gameObject.GetComponent<SortFilterFriendView>();
            // The view gets the view model along with the flag's SortType value as it stands at
            // bind time.
            sortFilterFriendView.Bind(sortFilterGuildMemberAdminViewModel, _friendSortFlag.SortType.Value);
        }
        
        
        public void SetFriendSortTypeObserve(FriendSortFlag friendSortFlag)
        {
            _friendSortFlag = friendSortFlag;
        }
        
    }
}
